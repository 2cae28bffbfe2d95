// A stand-in for the Talvavan API server (an outside server): it serves, on loopback, the
// operations SelteDex calls, over the master data and contact records its caller fills.
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

using SelteDex.TalvavanAPIReference;

using SoapCore;

namespace Stubs
{
  /// <summary>
  /// Serves IMasterDataWCF and ICallsWCF at Address/MasterDataWCF.svc and Address/CallsWCF.svc on
  /// 127.0.0.1 with a free port. Fill the data before the first call. Of the master-data filters
  /// it holds only the contact centre; it holds no deleted items.
  /// </summary>
  public class TalvavanServer : IMasterDataWCF, ICallsWCF, IDisposable
  {
    private WebApplication app;

    /// <summary>Employees by contact centre ID.</summary>
    public Dictionary<int, List<Employee>> Employees { get; } = new Dictionary<int, List<Employee>>();

    /// <summary>Queues by contact centre ID.</summary>
    public Dictionary<int, List<Queue>> Queues { get; } = new Dictionary<int, List<Queue>>();

    /// <summary>Contact records: calls, e-mails and chats.</summary>
    public List<Call> Calls { get; } = new List<Call>();

    public List<Caller> Callers { get; } = new List<Caller>();

    /// <summary>Base address once started, the setting SelteDex reads.</summary>
    public string Address { get; private set; }

    public void Start()
    {
      WebApplicationBuilder builder = WebApplication.CreateSlimBuilder();
      builder.Logging.ClearProviders();
      builder.WebHost.UseUrls("http://127.0.0.1:0");
      builder.Services.AddSoapCore();
      builder.Services.AddSingleton<IMasterDataWCF>(this);
      builder.Services.AddSingleton<ICallsWCF>(this);
      app = builder.Build();
      IApplicationBuilder pipeline = app;
      pipeline.UseSoapEndpoint<IMasterDataWCF>("/MasterDataWCF.svc", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
      pipeline.UseSoapEndpoint<ICallsWCF>("/CallsWCF.svc", new SoapEncoderOptions(), SoapSerializer.DataContractSerializer);
      app.Start();
      Address = app.Urls.First();
    }

    public void Dispose()
    {
      app?.DisposeAsync().AsTask().Wait();
    }

    public Employee[] GetEmployees(int contactCenterID, int? employeeID, bool includeDeleted, string name, int? roleID, int? queueID)
    {
      if (employeeID != null || name != null || roleID != null || queueID != null)
        throw new NotSupportedException("The stand-in filters employees by contact centre only.");
      return Employees.GetValueOrDefault(contactCenterID, new List<Employee>()).ToArray();
    }

    public Queue[] GetQueues(int contactCenterID, int? queueID, bool includeDeleted, string name, int? employeeID)
    {
      if (queueID != null || name != null || employeeID != null)
        throw new NotSupportedException("The stand-in filters queues by contact centre only.");
      return Queues.GetValueOrDefault(contactCenterID, new List<Queue>()).ToArray();
    }

    public Call[] FindCalls(FindCallRequest request)
    {
      return Calls.Where(call =>
          Matches(request.EmployeeID, call.EmployeeID) && Matches(request.CRMUserID, call.CRMUserID)
          && Matches(request.QueueID, call.QueueID) && Matches(request.CommunityID, call.CommunityID)
          && (request.Channel == null || request.Channel == call.Channel)
          && (request.State == null || request.State == call.State)
          && Matches(request.Outbound, call.Outbound) && Matches(request.Offline, call.Offline)
          && Matches(request.Redirected, call.Redirected) && Matches(request.Satisfied, call.Satisfied)
          && Matches(request.Transferred, call.Transferred) && Matches(request.Missed, call.Missed))
        .ToArray();
    }

    public Caller[] GetCallers(int? communityID)
    {
      return Callers.Where(caller => Matches(communityID, caller.CommunityID)).ToArray();
    }

    private static bool Matches(int? filter, int? value)
    {
      return filter == null || filter == value;
    }

    private static bool Matches(FindCallConditionAction? action, bool flag)
    {
      return action == FindCallConditionAction.Only ? flag : action != FindCallConditionAction.Exclude || !flag;
    }
  }
}
