using System.Collections.Generic;

namespace SelteDex.Models
{
  /// <summary>
  /// The three drop-downs of the manager dashboard.
  /// </summary>
  public class DashboardFilterModel : BaseModel
  {
    public List<UserFilterListModel> UserFilterLists { get; set; }

    public List<QueueFilterListModel> QueueFilterLists { get; set; }

    public List<CRMUserFilterListModel> CRMFilterLists { get; set; }
  }
}
