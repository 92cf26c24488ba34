using FirstOutlookAddIn.Syderix.Interface;
using FirstOutlookAddIn.Pelmelin.Enity;
using System;
using System.Collections.Generic;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace FirstOutlookAddIn.Syderix.Server
{
    public class ContactServeice : IContactServeice, ICalendarIContacts, IDisposable
    {      
        /// <summary>
        /// Reads every contact in the subfolder of the default Contacts folder whose name equals
        /// newCalendarName exactly. An unknown name or an empty folder yields an empty list, never
        /// null.
        /// </summary>
        public List<ContactEntity> GetContactlFolder(string newCalendarName)
        {
            // Uses the running Outlook that loaded the add-in; ActiveExplorer below needs an
            // open Outlook window.
            var oApp = Globals.ThisAddIn.Application;
            Outlook.MAPIFolder toBeChangedCalendar = null;
            var contactList = new List<ContactEntity>();
            Outlook.MAPIFolder calendar = oApp.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);//默认是除了默认文件夹取文件
            // The loop only decides whether the name exists; the folder itself is then fetched by
            // name from the indexer.
            foreach (Outlook.MAPIFolder mapiFolder in calendar.Folders)
            {
                if (mapiFolder.Name == newCalendarName)
                {
                    toBeChangedCalendar = calendar.Folders[newCalendarName];
                }
            }
            if (toBeChangedCalendar != null)
            {
                if (toBeChangedCalendar.Items.Count > 0)
                {                    
                    // Only contact items are read; other items in the folder are skipped.
                    foreach (Object item in toBeChangedCalendar.Items)
                    {
                        if (item is Outlook.ContactItem)
                        {
                            var mm = new ContactEntity
                            {
                                FirstName= (item as Outlook.ContactItem).FirstName,
                                LastName = (item as Outlook.ContactItem).LastName,
                                CustomerID = (item as Outlook.ContactItem).CustomerID,
                                Email1Address = (item as Outlook.ContactItem).Email1Address,
                                MailingAddressCity= (item as Outlook.ContactItem).MailingAddressCity,
                                MailingAddressState= (item as Outlook.ContactItem).MailingAddressState,
                                MailingAddressStreet= (item as Outlook.ContactItem).MailingAddressStreet,
                                PrimaryTelephoneNumber= (item as Outlook.ContactItem).PrimaryTelephoneNumber
                            };
                            contactList.Add(mm);
                        }
                    }
                }
            }
            return contactList;
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// Writes one contact into the named folder, creating the folder first when IsneedFolder
        /// reports it missing.
        /// </summary>
        public void SaveFolder(string newCalendarName, ContactEntity contactEntity)
        {
            var oApp = Globals.ThisAddIn.Application;
            // The existence check, the new folder and the else branch all use the Contacts folder.
            Outlook.MAPIFolder calendar = oApp.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);//默认是除了默认文件夹取文件

            bool flag = IsneedFolder(newCalendarName, calendar);
            if (flag)//是否需要新的文件夹
            {
                Outlook.MAPIFolder mapiFolder = calendar.Folders.Add(newCalendarName, Outlook.OlDefaultFolders.olFolderContacts);
                var newEvent = (Outlook.ContactItem)mapiFolder.Items.Add(Outlook.OlItemType.olContactItem);
                    newEvent.FirstName=contactEntity.FirstName;
                    newEvent.LastName=contactEntity.LastName;
                    newEvent.Email1Address = contactEntity.Email1Address;
                    newEvent.CustomerID = contactEntity.CustomerID;
                    newEvent.PrimaryTelephoneNumber = contactEntity.PrimaryTelephoneNumber;
                    newEvent.MailingAddressStreet = contactEntity.MailingAddressStreet;
                    newEvent.MailingAddressCity = contactEntity.MailingAddressCity;
                    newEvent.MailingAddressState = contactEntity.MailingAddressState;
                    newEvent.Save();
            }
            else
            {
                // Throws if no subfolder of that name exists under Contacts.
                var newEvent =(Outlook.ContactItem)(oApp.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Folders[newCalendarName].Items.Add(Outlook.OlItemType.olContactItem));                
                {
                    newEvent.FirstName = contactEntity.FirstName;
                    newEvent.LastName = contactEntity.LastName;
                    newEvent.Email1Address = contactEntity.Email1Address;
                    newEvent.CustomerID = contactEntity.CustomerID;
                    newEvent.PrimaryTelephoneNumber = contactEntity.PrimaryTelephoneNumber;
                    newEvent.MailingAddressStreet = contactEntity.MailingAddressStreet;
                    newEvent.MailingAddressCity = contactEntity.MailingAddressCity;
                    newEvent.MailingAddressState = contactEntity.MailingAddressState;                    
                    newEvent.Save();

                }
            }
        }

        /// <summary>
        /// Returns true when no direct subfolder of primaryCalendar has exactly this name, so a new
        /// folder is needed. Nested folders are not searched.
        /// </summary>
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
        public void DelFolder(ContactEntity contactEntity)
        {

        }
    }
}
