/*
 * Builds dashboard data for a contact center. GetFilterLists queries employees and queues from the
 * master-data WCF client and maps them into three drop-down lists, reusing one employee query for
 * both the full user list and the CRM-user subset. GetCRMUserData calls inherited statistics
 * methods one after another with the same three optional filters and copies the counts into a
 * CRMUserDataModel. GetCRMData instead starts six tasks that each write one property of a shared
 * CRMDataModel, and waits for all of them before returning.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using ContactCenter.Models;
using ContactCenter.Services;
using ContactCenter.Models.Shared.Enums;
using ContactCenter.BLL;
using ContactCenter.Models.Management;

using SelteDex.Models;
using SelteDex.TalvavanAPIReference;

namespace SelteDex.Services.Dashboard
{
  /// <summary>
  /// Provides statistical information for the dashboard 
  /// </summary>
  public class DashboardManagerService : DashboardServiceBase
  {
    #region Statistics component  

    /// <summary>
    /// DropDown lists for CRM Dashboard manager
    /// <returns>events detail</returns>
    public DashboardFilterModel GetFilterLists(int languageID, int contactCenterID)
    {
      TalvavanAPIReference.MasterDataWCFClient service = WCFService<TalvavanAPIReference.MasterDataWCFClient>();

      List<UserFilterListModel> employeeFilterLists = new List<UserFilterListModel>();

      // ToList materializes the employees once, so the list can be walked twice without a second
      // service call: once here for all users, and once below filtered for CRM users.
      var AllEmployes = service.GetEmployees(contactCenterID, null, false, null, null, null).ToList();

      foreach (var Employe in AllEmployes)
      {
        // Names come from Tag.Name, so an employee with a null Tag makes this throw a
        // NullReferenceException and the whole method fails.
        UserFilterListModel employeeFilterModel = new UserFilterListModel()
        {
          UserId   = Employe.ID,
          UserName = Employe.Tag.Name
        };
        employeeFilterLists.Add(employeeFilterModel);
      }

      List<CRMUserFilterListModel> crmUserFilterLists = new List<CRMUserFilterListModel>();

      // Compares the numeric role ID with the CRMUser enum value; for example, 10 employees of
      // whom 3 have that role give 10 user entries and 3 CRM entries.
      var AllCRMs = AllEmployes.Where(c => c.TALVAVANRoleID == (int)SystemRoles.CRMUser).ToList();

      foreach (var CRMUser in AllCRMs)
      {
        CRMUserFilterListModel crmUserFilterModel = new CRMUserFilterListModel()
        {
          UserId = CRMUser.ID,
          UserName = CRMUser.Tag.Name
        };
        crmUserFilterLists.Add(crmUserFilterModel);
      }

      List<QueueFilterListModel> queueFilterLists = new List<QueueFilterListModel>();

      // Queues are enumerated only once, so no ToList copy is taken; each Queue.Tag must likewise
      // be non-null.
      var AllQueues = service.GetQueues(contactCenterID, null, false, null, null);

      foreach (var Queue in AllQueues)
      {
        QueueFilterListModel queueFilterModel = new QueueFilterListModel()
        {
          Id = Queue.ID,
          Name = Queue.Tag.Name
        };
        queueFilterLists.Add(queueFilterModel);
      }

      DashboardFilterModel dashboardFilterModel = new DashboardFilterModel()
      {
        UserFilterLists = employeeFilterLists,
        QueueFilterLists = queueFilterLists,
        CRMFilterLists = crmUserFilterLists
      };
      return dashboardFilterModel;
    }

    /// <summary>
    /// Statistics for CRM Dashboard 
    /// <returns>events detail</returns>
    public CRMUserDataModel GetCRMUserData(int? employeeID,
                                           int? crmUserId,
                                           int? queueFilterId)
    {
      //
      // get the actives calls
      //
      int activeCalls  =  0;

      // Passing StatisticsMode.Active as the fourth argument selects the active-item count rather
      // than the default total, so these three sum to ActiveCalls; for example 3 calls, 1 e-mail
      // and 2 chats give 6.
      int inboundPhone = GetInboundCallStatistics(employeeID, crmUserId, queueFilterId, StatisticsMode.Active);

      int inboundEmail = GetInboundEmailStatistics(employeeID, crmUserId, queueFilterId, StatisticsMode.Active);
      int inboundChat  = GetInboundVCCStatistics(employeeID, crmUserId, queueFilterId, StatisticsMode.Active);

      activeCalls      = inboundPhone + inboundEmail + inboundChat;

      //
      // get the phone stats
      //
      int inboundCalls = GetInboundCallStatistics(employeeID, crmUserId, queueFilterId);

      // These calls omit the mode argument, so they return the default totals rather than active
      // counts. They run one after another, each as its own query, unlike the parallel tasks in
      // GetCRMData.
      int outboundCalls = GetOutboundCallStatistics(employeeID, crmUserId, queueFilterId);

      int offlineCalls = GetOfflineCallStatistics(employeeID, crmUserId, queueFilterId);

      int redirectedCalls = GetRedirectedCallsStatistics(employeeID, crmUserId, queueFilterId);

      int satisfiedCalls = GetSatisfiedCallsStatistics(employeeID, crmUserId, queueFilterId);

      int transferredCalls = GetTransferredCallsStatistics(employeeID, crmUserId, queueFilterId);

      int missedCalls = GetMissedCallsStatistics(employeeID, crmUserId, queueFilterId);

      CRMUserDataModel CRMUserDataModel = new CRMUserDataModel()
      {
        ActiveCalls = activeCalls,
        InboundCalls = inboundCalls,
        OutboundCalls = outboundCalls,
        OfflineCalls = offlineCalls,
        RedirectedCalls = redirectedCalls,
        SatisfiedCalls = satisfiedCalls,
        TransferredCalls = transferredCalls,
        MissedCalls = missedCalls
      };
      return CRMUserDataModel;
    }

    #endregion Statistics component 

    #region Statistics supervision (CRM dashboard) 

    public CRMDataModel GetCRMData(int employeeID, CommunityRequestServiceModel value)
    {
      var data = new CRMDataModel();

      // Each task assigns a different property of data, so no two tasks write the same field.
      // Because value is read inside the tasks, a null value surfaces as an exception from WaitAll
      // rather than here.
      var scheduledTask = Task.Factory.StartNew(() => data.ScheduledCalls = GetScheduledCallsCount(null, employeeID, value.QueueId, value.CommunityId));
      var activeTask    = Task.Factory.StartNew(() => data.ActiveCalls    = GetAllCallsCount(null, employeeID, value.QueueId, value.CommunityId));
      var emailsTask    = Task.Factory.StartNew(() => data.WaitingEmails        = GetWaitingEmailsCountForEmployee(employeeID, value.CommunityId));
      var chatsTask     = Task.Factory.StartNew(() => data.WaitingChats         = GetWaitingChatsCountForEmployee(employeeID, value.CommunityId));
      var callsTask     = Task.Factory.StartNew(() => data.WaitingCalls         = GetWaitingCallsCountForEmployee(employeeID, value.CommunityId));
      // AllCallers stays null until this task finishes.
      var callersTask   = Task.Factory.StartNew(() => data.AllCallers           = GetOrderedCallsByCallerType(employeeID, null, value.QueueId, value.CommunityId));

      // WaitAll blocks until every task ends; without it, data could be returned half filled. If
      // any task throws, WaitAll throws an AggregateException holding the failures.
      Task.WaitAll(scheduledTask, activeTask, emailsTask, chatsTask, callsTask, callersTask);

      return data;
    }

    #endregion Statistics supervision (CRM dashboard)
  }
}
