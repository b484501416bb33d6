using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;
using Xunit;

namespace MOReceive.Tests
{
    public class MobileActiveTests
    {
        /// <summary>
        /// Each test starts on a fresh stand-in database made from stubs/MobileActive.sql, at the
        /// connection string that DBDataContext reads from this project's App.config.
        /// </summary>
        public MobileActiveTests()
        {
            string connectionString = ConfigurationManager.ConnectionStrings["DB"].ConnectionString;
            File.Delete(new SqliteConnectionStringBuilder(connectionString).DataSource);
            using (SqliteConnection connection = new SqliteConnection(connectionString))
            {
                connection.Open();
                SqliteCommand command = connection.CreateCommand();
                command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "MobileActive.sql"));
                command.ExecuteNonQuery();
            }
        }

        private static MobileActive NewRecord(string phoneNumber, string messageRequest)
        {
            MobileActive model = new MobileActive();
            model.MOID = 7;
            model.Telco = "VTEL";
            model.ServiceNum = "8085";
            model.PhoneNumber = phoneNumber;
            model.Syntax = "DK";
            model.MessageRequest = messageRequest;
            model.CreatedDate = new DateTime(2026, 12, 13, 10, 30, 15, 250);
            model.CreateDateInt = 20261213103015;
            return model;
        }

        [Fact]
        public void InsertWritesEachRecordAndReadsBackItsID()
        {
            MobileActive first = NewRecord("0912345678", "DK ON");
            MobileActive second = NewRecord("0987654321", new string('x', 160));
            new DBMobileActive().Insert(first);
            new DBMobileActive().Insert(second);

            Assert.Equal(1, first.MobileActiveID);
            Assert.Equal(2, second.MobileActiveID);
            List<MobileActive> rows = new DBDataContext().MobileActives.OrderBy(m => m.MobileActiveID).ToList();
            Assert.Equal(2, rows.Count);
            foreach (MobileActive given in new MobileActive[] { first, second })
            {
                MobileActive row = rows[(int)given.MobileActiveID - 1];
                Assert.Equal(new object[] { given.MOID, given.Telco, given.ServiceNum, given.PhoneNumber, given.Syntax, given.MessageRequest, given.CreatedDate, given.CreateDateInt },
                    new object[] { row.MOID, row.Telco, row.ServiceNum, row.PhoneNumber, row.Syntax, row.MessageRequest, row.CreatedDate, row.CreateDateInt });
            }
        }

        [Fact]
        public void InsertWritesNothingAndReturnsWhenTheRowIsRefused()
        {
            MobileActive noPhoneNumber = NewRecord(null, "DK ON");
            MobileActive tooLong = NewRecord("0912345678", new string('x', 161));
            log4net.Appender.MemoryAppender log = new log4net.Appender.MemoryAppender();
            log4net.Config.BasicConfigurator.Configure(log);
            DBMobileActive db = new DBMobileActive();
            db.Insert(noPhoneNumber);
            new DBMobileActive().Insert(tooLong);

            Assert.Equal(0, noPhoneNumber.MobileActiveID);
            Assert.Equal(0, tooLong.MobileActiveID);
            Assert.Empty(new DBDataContext().MobileActives);
            Assert.Equal(2, log.GetEvents().Length);

            // The refused row is not left pending to fail the next insert on the same DBMobileActive.
            MobileActive next = NewRecord("0912345678", "DK ON");
            db.Insert(next);
            Assert.Equal(1, next.MobileActiveID);
        }

        [Fact]
        public void ChangingThenChangedAreRaisedOnlyOnARealChange()
        {
            MobileActive model = NewRecord("0912345678", "DK ON");
            List<string> raised = new List<string>();
            List<PropertyChangingEventArgs> changingArgs = new List<PropertyChangingEventArgs>();
            model.PropertyChanging += delegate(object sender, PropertyChangingEventArgs e)
            {
                changingArgs.Add(e);
                raised.Add("changing '" + e.PropertyName + "' from " + model.Telco + " " + model.MOID);
            };
            model.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
            {
                raised.Add("changed " + e.PropertyName + " to " + model.Telco + " " + model.MOID);
            };

            model.Telco = "VMS";
            model.Telco = "VMS";
            model.MOID = 8;
            model.MOID = 8;

            Assert.Equal(new string[] { "changing '' from VTEL 7", "changed Telco to VMS 7", "changing '' from VMS 7", "changed MOID to VMS 8" }, raised);
            Assert.Same(changingArgs[0], changingArgs[1]);
        }
    }
}
