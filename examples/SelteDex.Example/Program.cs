/*
 * Seeds an in-process server with employees and queues for contact centres 1 and 2, two callers
 * and six calls, starts it, and points TalvavanSettings at its address. It then prints three
 * DashboardManagerService results as indented JSON. All seeding happens before Start, the address
 * is set before the service is created, and the using block disposes the server after the last
 * call.
 */
using System;
using System.Collections.Generic;
using System.Text.Json;

using ContactCenter.Models.Management;
using ContactCenter.Models.Shared.Enums;
using ContactCenter.Services;

using SelteDex.Services.Dashboard;
using SelteDex.TalvavanAPIReference;

using Stubs;

namespace SelteDex.Example
{
  /// <summary>
  /// Starts the Talvavan stand-in with two contact centres and prints the three dashboard results
  /// of the first one.
  /// </summary>
  public static class Program
  {
    public static void Main()
    {
      using (var server = new TalvavanServer())
      {
        // Employees and Queues are keyed by contact-centre id; centre 1 gets two employees with
        // different roles, centre 2 one.
        server.Employees[1] = new List<Employee>
        {
          new Employee { ID = 11, Tag = new Tag { Name = "Alice" }, TALVAVANRoleID = (int)SystemRoles.Agent },
          new Employee { ID = 12, Tag = new Tag { Name = "Boris" }, TALVAVANRoleID = (int)SystemRoles.CRMUser }
        };
        server.Employees[2] = new List<Employee> { new Employee { ID = 21, Tag = new Tag { Name = "Chen" }, TALVAVANRoleID = (int)SystemRoles.CRMUser } };
        server.Queues[1] = new List<Queue> { new Queue { ID = 100, Tag = new Tag { Name = "Sales" } } };
        server.Queues[2] = new List<Queue> { new Queue { ID = 200, Tag = new Tag { Name = "Support" } } };
        server.Callers.Add(new Caller { ID = 1, Name = "Dana", CallerType = "Customer", CommunityID = 5 });
        server.Callers.Add(new Caller { ID = 2, Name = "Emil", CallerType = "Prospect", CommunityID = 5 });
        // Employee 12 owns calls 1 to 5 in queue 100 and community 5, across several channels and
        // states; call 6 alone has employee 21, queue 200 and community 6.
        server.Calls.Add(new Call { ID = 1, Channel = CallChannel.Phone, State = CallState.Active, EmployeeID = 12, CRMUserID = 12, QueueID = 100, CommunityID = 5, CallerID = 1, Start = new DateTime(2024, 3, 1, 9, 30, 0) });
        server.Calls.Add(new Call { ID = 2, Channel = CallChannel.Phone, State = CallState.Ended, Satisfied = true, EmployeeID = 12, QueueID = 100, CommunityID = 5, CallerID = 1, Start = new DateTime(2024, 2, 28, 14, 0, 0) });
        // Calls 3 and 4 set neither caller nor CRM user, and call 2 sets no CRM user.
        server.Calls.Add(new Call { ID = 3, Channel = CallChannel.Email, State = CallState.Active, EmployeeID = 12, QueueID = 100, CommunityID = 5 });
        server.Calls.Add(new Call { ID = 4, Channel = CallChannel.Chat, State = CallState.Waiting, EmployeeID = 12, QueueID = 100, CommunityID = 5 });
        server.Calls.Add(new Call { ID = 5, Channel = CallChannel.Phone, State = CallState.Scheduled, Outbound = true, EmployeeID = 12, CRMUserID = 12, QueueID = 100, CommunityID = 5, CallerID = 1 });
        server.Calls.Add(new Call { ID = 6, Channel = CallChannel.Phone, State = CallState.Active, EmployeeID = 21, CRMUserID = 21, QueueID = 200, CommunityID = 6 });
        server.Start();
        // The address is read after Start and copied before any dashboard call is made.
        TalvavanSettings.Address = server.Address;

        var dashboard = new DashboardManagerService();
        var options = new JsonSerializerOptions { WriteIndented = true };
        Console.WriteLine("GetFilterLists(1, 1):");
        // Every result goes through the same options, so all three print indented.
        Console.WriteLine(JsonSerializer.Serialize(dashboard.GetFilterLists(1, 1), options));
        Console.WriteLine("GetCRMUserData(12, null, 100):");
        Console.WriteLine(JsonSerializer.Serialize(dashboard.GetCRMUserData(12, null, 100), options));
        Console.WriteLine("GetCRMData(12, community 5):");
        Console.WriteLine(JsonSerializer.Serialize(dashboard.GetCRMData(12, new CommunityRequestServiceModel { CommunityId = 5 }), options));
      }
    }
  }
}
