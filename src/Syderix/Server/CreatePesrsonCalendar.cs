/*
 * Mirrors Outlook calendar subfolders to and from events records and keeps a per-calendar text
 * store of those records through HttpInvoke. SaveFolder creates or empties a subfolder of the
 * default calendar, adds one appointment per event and writes the events, now carrying their
 * Outlook EntryIDs, with WriteTxT. GetCalendalFolder walks every subfolder and turns each item
 * into an events record through ObjectToEvent, which also merges that record into the stored text
 * by EntryID. GetComparisonModel runs the login call and, on status "200", triggers that refresh.
 */
using FirstOutlookAddIn.Syderix.Common;
using FirstOutlookAddIn.Syderix.Interface;
using FirstOutlookAddIn.Pelmelin.Enity;
using System;
using System.Collections.Generic;
using System.Linq;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace FirstOutlookAddIn.Syderix.Server
{
    public class CreatePesrsonCalendar : ICreatePesrsonCalendar, ICalendarIContacts, IDisposable
    {
        /// <summary>
        /// Used for log lines, the login request and reading and writing the per-calendar text
        /// store.
        /// </summary>
        private readonly HttpInvoke _httpInvoke;
        /// <summary>
        /// ObjectToEvent looks up a calendar's name among the values of this dictionary and takes
        /// the matching key as its calendar_id.
        /// </summary>
        private DicCalendar_id_Name _dic;
        public CreatePesrsonCalendar()
        {
            _httpInvoke =new HttpInvoke();
            _dic = new DicCalendar_id_Name();
        }
        public static long Count;
        /// <summary>
        ///  初始化自定义日历
        /// </summary>
        /// <param name="newCalendarName">自定义日历名称</param>
        /// <param name="primaryCalendar">默认日历文件夹</param>
        public void CreateCustomCalendar(string newCalendarName, Outlook.MAPIFolder primaryCalendar, List<events> personalCalendarInfro)
        {
            // The check runs against the passed folder, and SaveFolder checks again against the
            // default calendar; when the folder already exists nothing is written, unlike a direct
            // SaveFolder call, which replaces the items.
            bool flag = IsneedFolder(newCalendarName, primaryCalendar);//是否需要创建文件夹
            if (flag)//需要创建新的
            {
                SaveFolder(newCalendarName, personalCalendarInfro);
            }
        }

        /// <summary>
        /// 确定folder是不是存在
        /// </summary>
        /// <param name="newCalendarName"></param>
        /// <param name="primaryCalendar"></param>
        /// <returns></returns>
        public bool IsneedFolder(string newCalendarName, Outlook.MAPIFolder primaryCalendar)
        {
            bool flag = true;
            foreach (Outlook.MAPIFolder mapiFolder in primaryCalendar.Folders)
            {
                if (mapiFolder.Name == newCalendarName)
                {
                    flag = false;
                    break;
                }
            }
            return flag;
        }
        /// <summary>
        /// save folder 到日历
        /// </summary>
        /// <param name="newCalendarName"></param>
        /// <param name="personalCalendarInfro"></param>
        public void SaveFolder(string newCalendarName, List<events> personalCalendarInfro)
        {
            // Either creates the subfolder and fills it, or, for an existing subfolder and a
            // non-empty list, removes all its items and refills it; an existing subfolder with a
            // null or empty list is left unchanged.
            var oApp = Globals.ThisAddIn.Application;
            Outlook.MAPIFolder calendar = oApp.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);//默认是除了默认文件夹取文件
            bool flag = IsneedFolder(newCalendarName, calendar);
            _httpInvoke.Writelog($"会员名：{LoginInfo.CreateInstance().AccountID}  需要日历文件夹名称：{newCalendarName}  是否需要文件夹：{flag}");
            if (flag)//是否需要新的文件夹
            {
                // The olFolderCalendar type makes the new subfolder hold appointments, which the
                // cast of each added item below relies on.
                Outlook.MAPIFolder mapiFolder = calendar.Folders.Add(newCalendarName, Outlook.OlDefaultFolders.olFolderCalendar);
                if (personalCalendarInfro != null && personalCalendarInfro.Count > 0)
                {
                    foreach (events c in personalCalendarInfro)
                    {
                        var newEvent = (Outlook.AppointmentItem)mapiFolder.Items.Add(Outlook.OlItemType.olAppointmentItem);
                        {
                            newEvent.Start = c.start;
                            newEvent.End = c.end;
                            newEvent.Subject = c.title;
                            newEvent.Body = c.description;
                            newEvent.Location = c.location;
                            newEvent.Categories = c.categories;
                            // free_busy 1 is busy, 2 tentative; 0 and unknown values become free.
                            if (c.free_busy == 1)
                            {
                                newEvent.BusyStatus = Outlook.OlBusyStatus.olBusy;
                            }
                            else
                            {
                                newEvent.BusyStatus = c.free_busy == 2 ? Outlook.OlBusyStatus.olTentative : Outlook.OlBusyStatus.olFree;
                            }
                            newEvent.NetShowURL = c.url;
                            newEvent.EndInEndTimeZone = c.end;
                            newEvent.StartInStartTimeZone = c.start;
                            // Reminders are switched off for every imported appointment, and the
                            // value read back after Save is stored with the event.
                            newEvent.ReminderSet = false;                           
                            if (c.attendees != null)
                            {
                                SaveSend(newEvent, c);
                            }
                            newEvent.Save();
                            // Writing the name, the EntryID assigned on Save and ReminderSet back
                            // into the caller's events lets the WriteTxT call at the end store
                            // them, so ObjectToEvent can later match each Outlook item to its
                            // stored record.
                            c.calendar_Name = newCalendarName;
                            c.EntryID = newEvent.EntryID;
                            c.ReminderSet = newEvent.ReminderSet;
                        }
                    }
                }
            }
            else
            {
                var eventFolder = oApp.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar).Folders[newCalendarName];
                if (personalCalendarInfro != null && personalCalendarInfro.Count > 0)
                {
                    // Outlook item collections are 1-based, hence i + 1; removing from the end
                    // keeps the lower indexes valid, e.g. with 3 items it removes item 3, then 2,
                    // then 1.
                    for (int i = eventFolder.Items.Count - 1; i >= 0; i--)
                    {
                        eventFolder.Items.Remove(i + 1);
                    }
                    foreach (events c in personalCalendarInfro)
                    {
                        var newEvent = (Outlook.AppointmentItem)(eventFolder.Items.Add(Outlook.OlItemType.olAppointmentItem));
                        {
                            newEvent.Start = c.start;
                            newEvent.End = c.end;
                            newEvent.Subject = c.title;
                            newEvent.Body = c.description;
                            newEvent.Location = c.location;
                            newEvent.Categories = c.categories;
                            if (c.free_busy == 1)
                            {
                                newEvent.BusyStatus = Outlook.OlBusyStatus.olBusy;
                            }
                            else
                            {
                                newEvent.BusyStatus = c.free_busy == 2 ? Outlook.OlBusyStatus.olTentative : Outlook.OlBusyStatus.olFree;
                            }
                            newEvent.NetShowURL = c.url;
                            newEvent.EndInEndTimeZone = c.end;
                            newEvent.StartInStartTimeZone = c.start;
                            newEvent.Categories = c.categories;
                            newEvent.ReminderSet = false;
                            if (c.attendees != null)
                            {
                                SaveSend(newEvent, c);
                            }
                            newEvent.Save();
                            c.calendar_Name = newCalendarName;
                            c.EntryID = newEvent.EntryID;
                            c.ReminderSet = newEvent.ReminderSet;
                        }
                    }
                }
            }
            // Runs in every case, so the store for this calendar name is rewritten even when the
            // list is null or empty.
            _httpInvoke.WriteTxT(newCalendarName, personalCalendarInfro);
        }
        /// <summary>
        /// 获取所有日历folder
        /// </summary> 
        /// <returns></returns>
        public calendarslist GetCalendalFolder()
        {
            var oApp = Globals.ThisAddIn.Application;             
            Outlook.MAPIFolder toBeChangedCalendar = null;
            Outlook.MAPIFolder calendar = oApp.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);//默认是除了默认文件夹取文件
            Outlook.Folders personalCalendar = calendar.Folders;

            // Every direct subfolder yields one calendars entry; a folder with an empty name or no
            // items keeps events unset, and status is set to "200" whatever was found.
            calendarslist model = new calendarslist();
            List<calendars> list = new List<calendars>();
            foreach (Outlook.MAPIFolder mapiFolder in personalCalendar)
            {
                calendars result = new calendars();
                if (!string.IsNullOrEmpty(mapiFolder.Name))
                {
                    result.name = mapiFolder.Name;
                    toBeChangedCalendar = calendar.Folders[mapiFolder.Name];
                    if (toBeChangedCalendar != null)
                    {
                        if (toBeChangedCalendar.Items.Count > 0)
                        {
                            List<events> events = new List<events>();
                            foreach (Object item in toBeChangedCalendar.Items)
                            {
                                if (item != null)
                                {
                                    // Each item passes through ObjectToEvent, which also rewrites
                                    // the stored text for that calendar, so listing the folders
                                    // refreshes every store; a null return is added to the list as
                                    // is.
                                    events eModel = ObjectToEvent(item);
                                    events.Add(eModel);
                                }
                            }
                            result.events = events;
                        }
                    }
                }
                list.Add(result);
            }
            model.data = list;
            model.status = "200";
            return model;
        }
        /// <summary>
        /// Copies the appointment fields into a new events record, fills calendar_Name and
        /// calendar_id from the parent folder, and merges the record into the stored list for that
        /// calendar. A nonzero event_id replaces the stored one. Any exception, including an item
        /// that is not an appointment and so makes the casts null, ends in a null return.
        /// </summary>
        public events ObjectToEvent(Object item, int event_id = 0)
        {
            events eModel = new events();
            if (item != null)
            {
                try
                {
                    eModel.start = (item as Outlook.AppointmentItem).Start;
                    eModel.end = (item as Outlook.AppointmentItem).End;

                    eModel.status = (item as Outlook.AppointmentItem).BusyStatus.ToString();
                    eModel.title = (item as Outlook.AppointmentItem).Subject;
                    eModel.location = (item as Outlook.AppointmentItem).Location;
                    eModel.description = (item as Outlook.AppointmentItem).Body;
                    eModel.categories = (item as Outlook.AppointmentItem).Categories;
                    eModel.EntryID = (item as Outlook.AppointmentItem).EntryID;
                    eModel.changed =(item as Outlook.AppointmentItem).LastModificationTime;
                    (item as Outlook.AppointmentItem).ReminderSet = false;
                    if ((item as Outlook.AppointmentItem).Parent != null)
                    {
                        // The parent folder name has the suffix "(仅限于此计算机)" removed and is
                        // trimmed, so it can match the names in _dic and in the text store.
                        eModel.calendar_Name = ((Outlook.MAPIFolder)(item as Outlook.AppointmentItem).Parent).Name.Replace("(仅限于此计算机)", "").Trim();                       
                        if (!string.IsNullOrEmpty(eModel.calendar_Name))
                        {
                            KeyValuePair<string,string>  Result = _dic.GetDic().Where(x => x.Value.Equals(eModel.calendar_Name)).FirstOrDefault();
                            // FirstOrDefault over key-value pairs yields a pair with null Key and
                            // Value when no name matches, so the null check leaves calendar_id
                            // unset in that case.
                            if(Result.Value!=null&&Result.Value.Contains(eModel.calendar_Name))
                            {
                                eModel.calendar_id = Result.Key;
                            }
                        }                       
                    }
                    // All required attendees come back as one attendees entry holding the whole
                    // RequiredAttendees string, not one entry per person.
                    if (!string.IsNullOrEmpty((item as Outlook.AppointmentItem).RequiredAttendees))
                    {
                        eModel.attendees = new List<attendees>();
                        eModel.attendees.Add(new attendees() { email = ((Outlook.AppointmentItem)item).RequiredAttendees });
                    }
                    var json = _httpInvoke.ReadTxt(eModel.calendar_Name);
                    if (!string.IsNullOrEmpty(json))
                    {
                        var storedEvents = JsonHelper.ToObject<List<events>>(json);
                        // If the stored text does not parse to a list, nothing is written back.
                        if (storedEvents != null)
                        {
                            // Records are matched by EntryID, as stored by SaveFolder. Example: a
                            // stored record with event_id 7 keeps 7 when event_id is 0, and gets
                            // 12 when 12 is passed; the old record is then swapped for the new
                            // one.
                            var result = storedEvents.Where(x => x.EntryID == eModel.EntryID).FirstOrDefault();
                            if (result != null)
                            {
                                if(event_id!=0)
                                {
                                    eModel.event_id = event_id;
                                }
                                else
                                {
                                    eModel.event_id = result.event_id;
                                }                               
                                storedEvents.Remove(result);
                                storedEvents.Add(eModel);
                                _httpInvoke.WriteTxT(eModel.calendar_Name, storedEvents);
                            }
                            else
                            {
                                //刷新加自己的
                                storedEvents.Add(eModel);
                                _httpInvoke.WriteTxT(eModel.calendar_Name, storedEvents);
                            }
                        }
                    }
                    else
                    {
                        // With no stored text, the store is started with only this record.
                        var storedEvents = new List<events>();
                        //刷新加自己的
                        storedEvents.Add(eModel);
                        _httpInvoke.WriteTxT(eModel.calendar_Name, storedEvents);
                    }
                }
                catch (Exception ex)
                {
                    return null;
                }
            }
            return eModel;
        }

        public void SaveSend(Outlook.AppointmentItem newEvent, events events)
        {
            if (events.attendees != null)
            {
                foreach (var d in events.attendees)
                {
                    // Recipients are only added to the item; SaveFolder saves it right after this
                    // call.
                    newEvent.Recipients.Add(d.email);//参会人
                }
            }
        }
        /// <summary>
        /// Looks up a user property by name on appointmentItem and adds it with the given type
        /// when absent. Does nothing if the property is already set.
        /// </summary>
        private void EnsureItemProperty(ref Outlook.ItemProperty property, string name, Outlook.OlUserPropertyType propertyType)
        {
            if (property == null)
            {
                property = appointmentItem.ItemProperties[name];
                if (property == null)
                {
                    property = appointmentItem.ItemProperties.Add(name, propertyType, Type.Missing, Type.Missing);
                }
            }
        }
        Outlook.AppointmentItem appointmentItem;
        public void Dispose()
        {
        }

        /// <summary>
        /// Runs the login call only when Aresult is set and returns its response, or an empty
        /// calendarslist otherwise. On status "200" GetCalendalFolder runs for its side effect of
        /// rewriting each calendar's stored text; its result is not returned.
        /// </summary>
        public calendarslist GetComparisonModel()
        {
            calendarslist  personalCalendarInfro = new calendarslist();
            var login = LoginInfo.CreateInstance();
            if (login.Aresult)
            {
                personalCalendarInfro = _httpInvoke.Login(login);
                if (personalCalendarInfro.status == "200")
                {
                    GetCalendalFolder();//日历
                }
            }
            return personalCalendarInfro;
        }
      
    }
}
