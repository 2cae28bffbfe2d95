using System;
using System.Collections.Generic;
using System.Linq;

using ContactCenter.Models.Management;
using ContactCenter.Models.Shared.Enums;
using ContactCenter.Services;

using SelteDex.Services.Dashboard;
using SelteDex.TalvavanAPIReference;

using Stubs;

using Xunit;

using static SelteDex.TalvavanAPIReference.CallChannel;
using static SelteDex.TalvavanAPIReference.CallState;

namespace ContactCenter.Tests
{
    /// <summary>
    /// The Talvavan stand-in with two contact centres: employee 1 has the manager-statistics
    /// records (queue 10, one in queue 11), employee 2 the supervision records (community 7, some
    /// in community 8).
    /// </summary>
    public class TalvavanFixture : IDisposable
    {
        /// <summary>
        /// One server per fixture. The tests only read its lists, so sharing it is enough.
        /// </summary>
        public TalvavanServer Server { get; } = new TalvavanServer();

        public TalvavanFixture()
        {
            // Only Bob and Cid have the CRMUser role, so each contact centre has a different set
            // of CRM users.
            Server.Employees[1] = new List<Employee> { Employee(1, "Ann", SystemRoles.Agent), Employee(2, "Bob", SystemRoles.CRMUser) };
            Server.Employees[2] = new List<Employee> { Employee(3, "Cid", SystemRoles.CRMUser) };
            Server.Queues[1] = new List<Queue> { new Queue { ID = 10, Tag = new Tag { Name = "Sales" } } };
            Server.Queues[2] = new List<Queue> { new Queue { ID = 20, Tag = new Tag { Name = "Support" } } };

            // Employee 1 has three active phone records, one of them in queue 11. The other
            // employee 1 records are in queue 10. Each flagged record sets one or two flags, so a
            // count can be traced to single records.
            Server.Calls.AddRange(new[]
            {
                Record(Phone, Active, 1), Record(Phone, Active, 1), Record(Phone, Active, 1, 11),
                Record(Email, Active, 1), Record(Chat, Active, 1), Record(Chat, Active, 1), Record(Phone, Ended, 1),
                new Call { Channel = Phone, State = Ended, EmployeeID = 1, QueueID = 10, Satisfied = true, Transferred = true },
                new Call { Channel = Phone, State = Ended, EmployeeID = 1, QueueID = 10, Offline = true, Missed = true },
                new Call { Channel = Phone, State = Ended, EmployeeID = 1, QueueID = 10, Redirected = true },
                new Call { Channel = Phone, State = Ended, EmployeeID = 1, QueueID = 10, Outbound = true },
                new Call { Channel = Email, State = Ended, EmployeeID = 1, QueueID = 10, Satisfied = true, Missed = true },

                Record(Phone, Scheduled, 2, community: 7), Record(Phone, Scheduled, 2, community: 7), Record(Phone, Scheduled, 2, community: 8),
                Record(Chat, Active, 2, community: 7), Record(Phone, Active, 2, community: 8),
                Record(Email, Waiting, 2, community: 7), Record(Chat, Waiting, 2, community: 7), Record(Chat, Waiting, 2, community: 7),
                Record(Phone, Waiting, 2, community: 7), Record(Phone, Waiting, 2, community: 8),
                Record(Phone, Active, 2, community: 7, caller: 10, start: new DateTime(2024, 1, 5)),
                Record(Phone, Ended, 2, community: 7, caller: 10, start: new DateTime(2024, 1, 2)),
                Record(Phone, Ended, 2, community: 7, caller: 12, start: new DateTime(2024, 1, 3)),
                Record(Phone, Ended, 2, community: 8, caller: 13, start: new DateTime(2024, 1, 4))
            });
            // Callers are added in descending ID order, not in the order the test expects them
            // back. Dora (11) has no records, and Finn belongs only to community 8.
            Server.Callers.AddRange(new[]
            {
                new Caller { ID = 12, Name = "Eve", CallerType = "Partner", CommunityID = 7 },
                new Caller { ID = 11, Name = "Dora", CallerType = "Customer", CommunityID = 7 },
                new Caller { ID = 10, Name = "Carl", CallerType = "Customer", CommunityID = 7 },
                new Caller { ID = 13, Name = "Finn", CallerType = "Customer", CommunityID = 8 }
            });

            // Start binds port 0, so a free port is chosen, and only after that does Address hold
            // the real base address. That is why the settings are assigned on the next line and
            // not before.
            Server.Start();
            TalvavanSettings.Address = Server.Address;
        }

        public void Dispose()
        {
            Server.Dispose();
        }

        private static Employee Employee(int id, string name, SystemRoles role)
        {
            return new Employee { ID = id, Tag = new Tag { Name = name }, TALVAVANRoleID = (int)role };
        }

        /// <summary>
        /// Record sets both EmployeeID and CRMUserID to the same ID, so a filter on either field
        /// picks up the record. The queue defaults to 10, and Start defaults to DateTime.MinValue
        /// when no start is given.
        /// </summary>
        private static Call Record(CallChannel channel, CallState state, int employeeId, int queueId = 10, int? community = null, int? caller = null, DateTime start = default)
        {
            return new Call { Channel = channel, State = state, EmployeeID = employeeId, CRMUserID = employeeId, QueueID = queueId, CommunityID = community, CallerID = caller, Start = start };
        }
    }

    /// <summary>
    /// The filter lists, manager statistics and supervision figures through DashboardManagerService
    /// against the Talvavan stand-in.
    /// </summary>
    public class DashboardTests : IClassFixture<TalvavanFixture>
    {
        /// <summary>
        /// A fresh service instance is created for each test, since xUnit constructs the test class
        /// once per test.
        /// </summary>
        private readonly DashboardManagerService dashboard = new DashboardManagerService();

        [Fact]
        public void GetFilterLists_gives_the_asked_centre_lists_with_CRM_users_in_both()
        {
            var first = dashboard.GetFilterLists(99, 1);
            var second = dashboard.GetFilterLists(99, 2);

            Assert.Equal(new[] { "1 Ann", "2 Bob" }, first.UserFilterLists.Select(u => u.UserId + " " + u.UserName));
            // Of centre 1's two employees, only Bob has the CRMUser role, so he appears in both
            // the user list and the CRM list.
            Assert.Equal(new[] { "2 Bob" }, first.CRMFilterLists.Select(u => u.UserId + " " + u.UserName));
            Assert.Equal(new[] { "10 Sales" }, first.QueueFilterLists.Select(q => q.Id + " " + q.Name));
            Assert.Equal(new[] { "3 Cid" }, second.UserFilterLists.Select(u => u.UserId + " " + u.UserName));
            Assert.Equal(new[] { "20 Support" }, second.QueueFilterLists.Select(q => q.Id + " " + q.Name));
        }

        [Fact]
        public void GetCRMUserData_sums_active_phone_email_chat_and_counts_calls_only_otherwise()
        {
            // Employee 1's active records are three phone, one e-mail and two chat records, which
            // gives the expected 6.
            var data = dashboard.GetCRMUserData(1, null, null);

            Assert.Equal(3 + 1 + 2, data.ActiveCalls);
            // Employee 1 has eight phone records: three active, the plain ended one and four
            // flagged ones. The outbound one is not counted, which leaves 7.
            Assert.Equal(7, data.InboundCalls);
            // Missed and satisfied each occur on one phone record and on one e-mail record, yet
            // each is expected as 1. So only the phone records count toward these flags.
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { data.OutboundCalls, data.OfflineCalls, data.RedirectedCalls, data.SatisfiedCalls, data.TransferredCalls, data.MissedCalls });
            Assert.Equal(0, data.UserId);
        }

        [Fact]
        public void GetCRMUserData_queue_filter_narrows()
        {
            // Queue 10 leaves out the active phone record in queue 11, so the active total drops
            // from 6 to 5 and the inbound count from 7 to 6.
            var data = dashboard.GetCRMUserData(1, null, 10);

            Assert.Equal(2 + 1 + 2, data.ActiveCalls);
            Assert.Equal(6, data.InboundCalls);
        }

        [Fact]
        public void GetCRMData_counts_one_employee_in_one_community()
        {
            // Community 7 has two scheduled records (community 8's third one is excluded). It has
            // two active records (chat, and phone with caller 10), and its waiting records are one
            // e-mail, two chats and one phone.
            var data = dashboard.GetCRMData(2, new CommunityRequestServiceModel { CommunityId = 7 });

            Assert.Equal(new[] { 2, 2, 1, 2, 1 }, new[] { data.ScheduledCalls, data.ActiveCalls, data.WaitingEmails, data.WaitingChats, data.WaitingCalls });
            // Carl has two records, and his last call is the later of their two starts. Dora has
            // none, so her null date formats as an empty string after the trailing space. Finn,
            // from community 8, is absent.
            Assert.Equal(new[] { "Carl Customer 2 2024-01-05", "Dora Customer 0 ", "Eve Partner 1 2024-01-03" },
                data.AllCallers.Select(c => c.Name + " " + c.CallerType + " " + c.Calls + " " + c.LastCall?.ToString("yyyy-MM-dd")));
            Assert.Null(data.AllCallers.Single(c => c.Name == "Dora").LastCall);
            Assert.Equal(0, data.StaffId);
        }

        [Fact]
        public void GetCRMData_without_a_request_fails_with_AggregateException()
        {
            // A null request is expected to surface wrapped in an AggregateException, not as the
            // exception thrown directly.
            Assert.Throws<AggregateException>(() => dashboard.GetCRMData(2, null));
        }
    }
}
