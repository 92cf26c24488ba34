// Stand-in for Outlook's object model (Microsoft.Office.Interop.Outlook), not Outlook itself:
// plain in-memory folders and items, with only the members the add-in calls.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders { olFolderCalendar = 9, olFolderContacts = 10 }

    public enum OlItemType { olAppointmentItem = 1, olContactItem = 2 }

    public enum OlBusyStatus { olFree = 0, olTentative = 1, olBusy = 2 }

    public enum OlUserPropertyType { olText = 1 }

    /// <summary>The running Outlook: one session with empty default Calendar and Contacts folders.</summary>
    public class Application
    {
        private readonly NameSpace _session = new NameSpace();

        public Explorer ActiveExplorer()
        {
            return new Explorer(_session);
        }

        public NameSpace GetNamespace(string type)
        {
            // This stub ignores the type argument; Outlook accepts only "MAPI" here.
            return _session;
        }
    }

    public class Explorer
    {
        internal Explorer(NameSpace session)
        {
            Session = session;
        }

        public NameSpace Session { get; }
    }

    public class Inspector
    {
    }

    public class NameSpace
    {
        private readonly Dictionary<OlDefaultFolders, MAPIFolder> _defaults = new Dictionary<OlDefaultFolders, MAPIFolder>
        {
            { OlDefaultFolders.olFolderCalendar, new MAPIFolder("Calendar") },
            { OlDefaultFolders.olFolderContacts, new MAPIFolder("Contacts") },
        };

        /// <summary>
        /// In this stub only Calendar and Contacts exist, and any other value throws
        /// KeyNotFoundException; Outlook has many more default folders.
        /// </summary>
        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder)
        {
            return _defaults[folder];
        }
    }

    public class MAPIFolder
    {
        internal MAPIFolder(string name)
        {
            Name = name;
            Folders = new Folders();
            Items = new Items(this);
        }

        public string Name { get; }

        public Folders Folders { get; }

        public Items Items { get; }
    }

    public class Folders : IEnumerable
    {
        private readonly List<MAPIFolder> _folders = new List<MAPIFolder>();

        /// <summary>Throws for a name that isn't there, as Outlook does.</summary>
        public MAPIFolder this[string name]
        {
            get { return _folders.Find(f => f.Name == name) ?? throw new ArgumentException("找不到文件夹: " + name); }
        }

        /// <summary>
        /// In this stub the type argument is ignored and a name already present is added again;
        /// Outlook uses the type to set which kind of item the folder holds, and it refuses a
        /// duplicate name.
        /// </summary>
        public MAPIFolder Add(string name, object type)
        {
            var folder = new MAPIFolder(name);
            _folders.Add(folder);
            return folder;
        }

        public IEnumerator GetEnumerator()
        {
            return _folders.GetEnumerator();
        }
    }

    public class Items : IEnumerable
    {
        private readonly List<OutlookItem> _items = new List<OutlookItem>();

        internal Items(MAPIFolder folder)
        {
            Folder = folder;
        }

        internal MAPIFolder Folder { get; }

        public int Count
        {
            get { return _items.Count; }
        }

        /// <summary>A new item of the folder; it is stored in the folder on Save().</summary>
        public object Add(OlItemType type)
        {
            if (type == OlItemType.olContactItem)
            {
                return new ContactItem(this);
            }
            return new AppointmentItem(this);
        }

        /// <summary>Removes the item at a 1-based index.</summary>
        public void Remove(int index)
        {
            _items.RemoveAt(index - 1);
        }

        internal void Store(OutlookItem item)
        {
            if (!_items.Contains(item))
            {
                _items.Add(item);
            }
        }

        public IEnumerator GetEnumerator()
        {
            return _items.GetEnumerator();
        }
    }

    /// <summary>What appointments and contacts share: their folder, EntryID and Save().</summary>
    public abstract class OutlookItem
    {
        private readonly Items _items;

        internal OutlookItem(Items items)
        {
            _items = items;
        }

        public string EntryID { get; private set; }

        public DateTime LastModificationTime { get; private set; }

        public object Parent
        {
            get { return _items.Folder; }
        }

        public void Save()
        {
            if (EntryID == null)
            {
                EntryID = Guid.NewGuid().ToString("N").ToUpperInvariant();
            }
            LastModificationTime = DateTime.Now;
            _items.Store(this);
        }
    }

    public class AppointmentItem : OutlookItem
    {
        internal AppointmentItem(Items items) : base(items)
        {
        }

        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        /// <summary>
        /// In this stub StartInStartTimeZone and EndInEndTimeZone are stored apart from Start and
        /// End; in Outlook they are the same moments in another zone, so setting one changes the
        /// other.
        /// </summary>
        public DateTime StartInStartTimeZone { get; set; }
        public DateTime EndInEndTimeZone { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string Location { get; set; }
        public string Categories { get; set; }
        public string NetShowURL { get; set; }
        public OlBusyStatus BusyStatus { get; set; }
        public bool ReminderSet { get; set; }
        public Recipients Recipients { get; } = new Recipients();
        public ItemProperties ItemProperties { get; } = new ItemProperties();

        /// <summary>The recipients joined by "; ".</summary>
        public string RequiredAttendees
        {
            get { return string.Join("; ", Recipients.Names); }
        }
    }

    public class ContactItem : OutlookItem
    {
        internal ContactItem(Items items) : base(items)
        {
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string CustomerID { get; set; }
        public string Email1Address { get; set; }
        public string MailingAddressCity { get; set; }
        public string MailingAddressState { get; set; }
        public string MailingAddressStreet { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
    }

    public class Recipients
    {
        internal List<string> Names { get; } = new List<string>();

        public void Add(string name)
        {
            Names.Add(name);
        }
    }

    public class ItemProperties
    {
        private readonly List<ItemProperty> _properties = new List<ItemProperty>();

        /// <summary>The property of that name, or null.</summary>
        public ItemProperty this[string name]
        {
            get { return _properties.Find(p => p.Name == name); }
        }

        public ItemProperty Add(string name, OlUserPropertyType type, object addToFolderFields, object displayFormat)
        {
            var property = new ItemProperty(name);
            _properties.Add(property);
            return property;
        }
    }

    public class ItemProperty
    {
        internal ItemProperty(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
