/*
 * Plain data models, all derived from BaseModel, carry dashboard values. The manager region holds
 * id/name pairs for filter drop-downs and a set of call counters. The user region holds waiting
 * and scheduled counts plus a list of callers. DashboardManagerService fills the manager models in
 * GetFilterLists and GetCRMUserData, and the user model in GetCRMData.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace SelteDex.Models
{
    #region Dashboard manager

    public class QueueFilterListModel : BaseModel
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    public class UserFilterListModel : BaseModel
    {
        public int UserId { get; set; }

        public string UserName { get; set; }
    }

    /// <summary>
    /// Same shape as UserFilterListModel, but GetFilterLists fills it only with employees whose
    /// role is the CRM user role, so its entries are a subset of the user list.
    /// </summary>
    public class CRMUserFilterListModel : BaseModel
    {
        public int UserId { get; set; }

        public string UserName { get; set; }
    }

    public class CRMUserDataModel : BaseModel
    {
        public int   UserId     { get; set; }

        public int   ActiveCalls { get; set; }
        public int   InboundCalls { get; set; }
        public int   OutboundCalls { get; set; }
        public int   OfflineCalls { get; set; }
        public int   RedirectedCalls { get; set; }
        public int   SatisfiedCalls { get; set; }
        public int   TransferredCalls { get; set; }
        public int   MissedCalls { get; set; }
    }

    #endregion

    #region Dashboard user

    public class CRMDataModel : BaseModel
    {
    public int StaffId { get; set; }
    public int ScheduledCalls { get; set; }
    public int ActiveCalls { get; set; }
    public int WaitingEmails { get; set; }
    public int WaitingChats { get; set; }
    public int WaitingCalls { get; set; }
    public List <CRMDataModelCaller> AllCallers { get; set; }
    }

    public class CRMDataModelCaller : BaseModel
    {
    public int Id { get; set; }
    public string Name { get; set; }
    public string CallerType { get; set; }
    public int Calls { get; set; }
    public DateTime? LastCall { get; set; }
    }

    #endregion

}
