using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

using ContactCenter.BLL;
using ContactCenter.Services;

using SelteDex.Models;
using SelteDex.TalvavanAPIReference;

namespace SelteDex.Services.Dashboard
{
  /// <summary>
  /// Base of the dashboard services: the Talvavan clients and the figures counted from the
  /// contact records the Talvavan call search finds. Each figure opens its own client, so they
  /// can run at the same time. A null filter matches any value.
  /// </summary>
  public class DashboardServiceBase
  {
    /// <summary>
    /// A Talvavan client of type T, reaching the service named as T without "Client" at the
    /// address of TalvavanSettings.
    /// </summary>
    protected T WCFService<T>()
    {
      string service = typeof(T).Name.Substring(0, typeof(T).Name.Length - "Client".Length);
      EndpointAddress address = new EndpointAddress(TalvavanSettings.Address.TrimEnd('/') + "/" + service + ".svc");
      return (T)Activator.CreateInstance(typeof(T), new BasicHttpBinding(), address);
    }

    /// <summary>
    /// Inbound phone calls: those active now (mode Active) or all of them.
    /// </summary>
    protected int GetInboundCallStatistics(int? employeeId, int? crmUserId, int? queueId, StatisticsMode mode = StatisticsMode.Total)
    {
      return CountInbound(CallChannel.Phone, employeeId, crmUserId, queueId, mode);
    }

    /// <summary>
    /// Inbound e-mails: those active now (mode Active) or all of them.
    /// </summary>
    protected int GetInboundEmailStatistics(int? employeeId, int? crmUserId, int? queueId, StatisticsMode mode = StatisticsMode.Total)
    {
      return CountInbound(CallChannel.Email, employeeId, crmUserId, queueId, mode);
    }

    /// <summary>
    /// Inbound chats: those active now (mode Active) or all of them.
    /// </summary>
    protected int GetInboundVCCStatistics(int? employeeId, int? crmUserId, int? queueId, StatisticsMode mode = StatisticsMode.Total)
    {
      return CountInbound(CallChannel.Chat, employeeId, crmUserId, queueId, mode);
    }

    /// <summary>
    /// All outbound calls.
    /// </summary>
    protected int GetOutboundCallStatistics(int? employeeId, int? crmUserId, int? queueId)
    {
      return CountCalls(employeeId, crmUserId, queueId, request => request.Outbound = FindCallConditionAction.Only);
    }

    /// <summary>
    /// All calls that came in while nobody was available.
    /// </summary>
    protected int GetOfflineCallStatistics(int? employeeId, int? crmUserId, int? queueId)
    {
      return CountCalls(employeeId, crmUserId, queueId, request => request.Offline = FindCallConditionAction.Only);
    }

    /// <summary>
    /// All redirected calls.
    /// </summary>
    protected int GetRedirectedCallsStatistics(int? employeeId, int? crmUserId, int? queueId)
    {
      return CountCalls(employeeId, crmUserId, queueId, request => request.Redirected = FindCallConditionAction.Only);
    }

    /// <summary>
    /// All calls marked satisfied.
    /// </summary>
    protected int GetSatisfiedCallsStatistics(int? employeeId, int? crmUserId, int? queueId)
    {
      return CountCalls(employeeId, crmUserId, queueId, request => request.Satisfied = FindCallConditionAction.Only);
    }

    /// <summary>
    /// All transferred calls.
    /// </summary>
    protected int GetTransferredCallsStatistics(int? employeeId, int? crmUserId, int? queueId)
    {
      return CountCalls(employeeId, crmUserId, queueId, request => request.Transferred = FindCallConditionAction.Only);
    }

    /// <summary>
    /// All missed calls.
    /// </summary>
    protected int GetMissedCallsStatistics(int? employeeId, int? crmUserId, int? queueId)
    {
      return CountCalls(employeeId, crmUserId, queueId, request => request.Missed = FindCallConditionAction.Only);
    }

    /// <summary>
    /// Calls scheduled for later.
    /// </summary>
    protected int GetScheduledCallsCount(int? employeeId, int? crmUserId, int? queueId, int? communityId)
    {
      return Count(new FindCallRequest { EmployeeID = employeeId, CRMUserID = crmUserId, QueueID = queueId, CommunityID = communityId, Channel = CallChannel.Phone, State = CallState.Scheduled });
    }

    /// <summary>
    /// Calls, e-mails and chats, inbound and outbound, active now.
    /// </summary>
    protected int GetAllCallsCount(int? employeeId, int? crmUserId, int? queueId, int? communityId)
    {
      return Count(new FindCallRequest { EmployeeID = employeeId, CRMUserID = crmUserId, QueueID = queueId, CommunityID = communityId, State = CallState.Active });
    }

    /// <summary>
    /// E-mails waiting for the employee.
    /// </summary>
    protected int GetWaitingEmailsCountForEmployee(int employeeId, int? communityId)
    {
      return CountWaiting(CallChannel.Email, employeeId, communityId);
    }

    /// <summary>
    /// Chats waiting for the employee.
    /// </summary>
    protected int GetWaitingChatsCountForEmployee(int employeeId, int? communityId)
    {
      return CountWaiting(CallChannel.Chat, employeeId, communityId);
    }

    /// <summary>
    /// Calls waiting for the employee.
    /// </summary>
    protected int GetWaitingCallsCountForEmployee(int employeeId, int? communityId)
    {
      return CountWaiting(CallChannel.Phone, employeeId, communityId);
    }

    /// <summary>
    /// The community's callers, ordered by caller type and name, each with the number of matching
    /// calls and the start of the last one (null when it has none).
    /// </summary>
    protected List<CRMDataModelCaller> GetOrderedCallsByCallerType(int? employeeId, int? crmUserId, int? queueId, int? communityId)
    {
      using (CallsWCFClient client = WCFService<CallsWCFClient>())
      {
        Call[] calls = client.FindCalls(new FindCallRequest { EmployeeID = employeeId, CRMUserID = crmUserId, QueueID = queueId, CommunityID = communityId, Channel = CallChannel.Phone });
        return client.GetCallers(communityId)
          .Select(caller => new CRMDataModelCaller
          {
            Id = caller.ID,
            Name = caller.Name,
            CallerType = caller.CallerType,
            Calls = calls.Count(call => call.CallerID == caller.ID),
            LastCall = calls.Where(call => call.CallerID == caller.ID).Max(call => (DateTime?)call.Start)
          })
          .OrderBy(line => line.CallerType).ThenBy(line => line.Name)
          .ToList();
      }
    }

    private int CountInbound(CallChannel channel, int? employeeId, int? crmUserId, int? queueId, StatisticsMode mode)
    {
      return Count(new FindCallRequest { EmployeeID = employeeId, CRMUserID = crmUserId, QueueID = queueId, Channel = channel, State = mode == StatisticsMode.Active ? CallState.Active : null, Outbound = FindCallConditionAction.Exclude });
    }

    private int CountCalls(int? employeeId, int? crmUserId, int? queueId, Action<FindCallRequest> condition)
    {
      FindCallRequest request = new FindCallRequest { EmployeeID = employeeId, CRMUserID = crmUserId, QueueID = queueId, Channel = CallChannel.Phone };
      condition(request);
      return Count(request);
    }

    private int CountWaiting(CallChannel channel, int employeeId, int? communityId)
    {
      return Count(new FindCallRequest { EmployeeID = employeeId, CommunityID = communityId, Channel = channel, State = CallState.Waiting });
    }

    private int Count(FindCallRequest request)
    {
      using (CallsWCFClient client = WCFService<CallsWCFClient>())
      {
        return client.FindCalls(request).Length;
      }
    }
  }
}
