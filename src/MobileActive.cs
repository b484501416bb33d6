/*
 * Maps rows of the dbo.MobileActive table to objects through LINQ to SQL attributes, and writes
 * new rows through a small wrapper around a DBDataContext. Each property setter compares the
 * incoming value with its backing field and, only when they differ, raises PropertyChanging,
 * stores the value, then raises PropertyChanged with the property's name. That order lets a
 * tracking DataContext capture the old values before the edit. DBMobileActive keeps one context
 * for its lifetime and writes each record as soon as Insert is called, replacing the context after
 * a failed write.
 */
using System;
using System.Web;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Data;
using log4net;

namespace MOReceive
{
    [Table(Name = "dbo.MobileActive")]
    public class MobileActive : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One static instance is reused for every changing notice from every object, so
        /// SendPropertyChanging allocates nothing, but handlers cannot learn from it which property
        /// is about to change.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private long _MobileActiveID;

        private System.Nullable<int> _MOID;

        private string _Telco;

        private string _ServiceNum;

        private string _PhoneNumber;

        private string _Syntax;

        private string _MessageRequest;

        private System.Nullable<DateTime> _CreatedDate;

        private System.Nullable<long> _CreateDateInt;
        
        public MobileActive()
        {
        }

        /// <summary>
        /// IsDbGenerated plus AutoSync.OnInsert make LINQ to SQL read the identity value back after
        /// the insert, so this stays 0 until SubmitChanges succeeds; for example, a new row given
        /// identity 42 leaves MobileActiveID at 42.
        /// </summary>
        [Column(Storage = "_MobileActiveID", AutoSync = AutoSync.OnInsert, DbType = "BigInt NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public long MobileActiveID
        {
            get
            {
                return this._MobileActiveID;
            }
            set
            {
                // Assigning the value already held raises no events, so the entity is not marked
                // as changed.
                if ((this._MobileActiveID != value))
                {
                    this.SendPropertyChanging();
                    this._MobileActiveID = value;
                    this.SendPropertyChanged("MobileActiveID");
                }
            }
        }

        [Column(Storage = "_MOID", DbType = "Int")]
        public System.Nullable<int> MOID
        {
            get
            {
                return this._MOID;
            }
            set
            {
                // The lifted != on nullable ints treats two nulls as equal and null against 5 as
                // different, so moving between null and a value still raises both events.
                if ((this._MOID != value))
                {
                    this.SendPropertyChanging();
                    this._MOID = value;
                    this.SendPropertyChanged("MOID");
                }
            }
        }

        [Column(Storage = "_Telco", DbType = "VarChar(10)")]
        public string Telco
        {
            get
            {
                return this._Telco;
            }
            set
            {
                // String != compares contents, so assigning an equal but separate string is
                // ignored, while null and an empty string count as different.
                if ((this._Telco != value))
                {
                    this.SendPropertyChanging();
                    this._Telco = value;
                    this.SendPropertyChanged("Telco");
                }
            }
        }
        [Column(Storage = "_ServiceNum", DbType = "VarChar(10)")]
        public string ServiceNum
        {
            get
            {
                return this._ServiceNum;
            }
            set
            {
                if ((this._ServiceNum != value))
                {
                    this.SendPropertyChanging();
                    this._ServiceNum = value;
                    this.SendPropertyChanged("ServiceNum");
                }
            }
        }
        /// <summary>
        /// CanBeNull = false marks this column as required, and its DbType is NOT NULL, so a record
        /// with a null PhoneNumber cannot be stored as a row; Insert then logs the failure and
        /// returns.
        /// </summary>
        [Column(Storage = "_PhoneNumber", DbType = "VarChar(20) NOT NULL", CanBeNull = false)]
        public string PhoneNumber
        {
            get
            {
                return this._PhoneNumber;
            }
            set
            {
                if ((this._PhoneNumber != value))
                {
                    this.SendPropertyChanging();
                    this._PhoneNumber = value;
                    this.SendPropertyChanged("PhoneNumber");
                }
            }
        }

        [Column(Storage = "_Syntax", DbType = "VarChar(50)")]
        public string Syntax
        {
            get
            {
                return this._Syntax;
            }
            set
            {
                if ((this._Syntax != value))
                {
                    this.SendPropertyChanging();
                    this._Syntax = value;
                    this.SendPropertyChanged("Syntax");
                }
            }
        }

        /// <summary>
        /// The setters do not check lengths against the declared VarChar sizes, so a longer string
        /// is kept in the object and only the database write can refuse it.
        /// </summary>
        [Column(Storage = "_MessageRequest", DbType = "VarChar(160)")]
        public string MessageRequest
        {
            get
            {
                return this._MessageRequest;
            }
            set
            {
                if ((this._MessageRequest != value))
                {
                    this.SendPropertyChanging();
                    this._MessageRequest = value;
                    this.SendPropertyChanged("MessageRequest");
                }
            }
        }

        [Column(Storage = "_CreatedDate", DbType = "DateTime")]
        public System.Nullable<DateTime> CreatedDate
        {
            get
            {
                return this._CreatedDate;
            }
            set
            {
                if ((this._CreatedDate != value))
                {
                    this.SendPropertyChanging();
                    this._CreatedDate = value;
                    this.SendPropertyChanged("CreatedDate");
                }
            }
        }

        /// <summary>
        /// Nothing in this class keeps this number in step with CreatedDate; callers set each one
        /// separately.
        /// </summary>
        [Column(Storage = "_CreateDateInt", DbType = "BigInt")]
        public System.Nullable<long> CreateDateInt
        {
            get
            {
                return this._CreateDateInt;
            }
            set
            {
                if ((this._CreateDateInt != value))
                {
                    this.SendPropertyChanging();
                    this._CreateDateInt = value;
                    this.SendPropertyChanged("CreateDateInt");
                }
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before the field is written, so a listener sees the old value; it is virtual so a
        /// subclass can change how notices are sent.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers the notice is skipped.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }


    public class DBMobileActive
    {
        /// <summary>
        /// One context serves every Insert on this instance, so records that were inserted stay
        /// tracked by it until it is replaced.
        /// </summary>
        private DBDataContext db;

        public DBMobileActive()
        {
            db = new DBDataContext();
        }
        /// <summary>
        /// Queues the record and submits at once. Every exception is caught and logged, so the
        /// method returns normally whether or not the row was written; MobileActiveID stays 0 when
        /// it was not.
        /// </summary>
        public void Insert(MobileActive model)
        {
            try
            {
                // InsertOnSubmit only queues the record; SubmitChanges sends it to the database
                // and fills MobileActiveID from the generated identity.
                db.MobileActives.InsertOnSubmit(model);
                db.SubmitChanges();
            }
            catch (Exception ex)
            {
                // A logger is fetched on each failure and records both the message and the
                // exception.
                LogManager.GetLogger(typeof(DBMobileActive)).Error("MobileActive insert failed", ex);
                // A refused record stays pending in its context and would fail every later submit,
                // so that context is dropped for a fresh one.
                this.db.Dispose();
                this.db = new DBDataContext();
            }
        }

    }
}
