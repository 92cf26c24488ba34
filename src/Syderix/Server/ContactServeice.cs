/*
 * Reads and writes Outlook contacts kept in named subfolders of the default Contacts folder of the
 * running Outlook session. GetContactlFolder finds a subfolder by exact name and copies each
 * contact item in it into a ContactEntity. SaveFolder asks IsneedFolder whether that subfolder is
 * missing, creates it if so, and then copies one ContactEntity into a new saved contact item
 * there.
 */
using FirstOutlookAddIn.Syderix.Interface;
using FirstOutlookAddIn.Pelmelin.Enity;
using System;
using System.Collections.Generic;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace FirstOutlookAddIn.Syderix.Server
{
    /// <summary>
    /// Holds no fields: each call fetches the Outlook folders again, so nothing is cached between
    /// calls and Dispose has nothing to release.
    /// </summary>
    public class ContactServeice : IContactServeice, ICalendarIContacts, IDisposable
    {      
        /// <summary>
        /// Reads every contact in the subfolder of the default Contacts folder whose name equals
        /// newFolderName exactly. An unknown name or an empty folder yields an empty list, never
        /// null.
        /// </summary>
        public List<ContactEntity> GetContactlFolder(string newFolderName)
        {
            // Uses the running Outlook that loaded the add-in; ActiveExplorer below needs an
            // open Outlook window.
            var oApp = Globals.ThisAddIn.Application;
            Outlook.MAPIFolder contactFolder = null;
            var contactList = new List<ContactEntity>();
            Outlook.MAPIFolder contacts = oApp.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);//默认是除了默认文件夹取文件
            foreach (Outlook.MAPIFolder mapiFolder in contacts.Folders)
            {
                // The name test is an exact, case-sensitive string comparison, and the loop keeps
                // going after a match; the folder is then fetched again by name from the same
                // collection.
                if (mapiFolder.Name == newFolderName)
                {
                    contactFolder = contacts.Folders[newFolderName];
                }
            }
            if (contactFolder != null)
            {
                if (contactFolder.Items.Count > 0)
                {                    
                    // Only contact items are read; other items in the folder are skipped.
                    foreach (Object item in contactFolder.Items)
                    {
                        if (item is Outlook.ContactItem)
                        {
                            // Each field is read straight from the Outlook item; contact
                            // properties not listed here are not carried into the entity.
                            var contact = new ContactEntity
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
                            contactList.Add(contact);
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
        /// Adds one new contact built from contactEntity to the subfolder named newFolderName,
        /// creating that subfolder first when IsneedFolder reports it missing. It never looks for
        /// an existing matching contact, so saving the same entity twice leaves two items.
        /// </summary>
        public void SaveFolder(string newFolderName, ContactEntity contactEntity)
        {
            var oApp = Globals.ThisAddIn.Application;
            // The existence check, the new folder and the else branch all use the Contacts folder.
            Outlook.MAPIFolder contacts = oApp.ActiveExplorer().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts);//默认是除了默认文件夹取文件

            bool flag = IsneedFolder(newFolderName, contacts);
            if (flag)//是否需要新的文件夹
            {
                // Adding with olFolderContacts makes the new subfolder hold contact items, which
                // the cast of the item added on the next line relies on.
                Outlook.MAPIFolder mapiFolder = contacts.Folders.Add(newFolderName, Outlook.OlDefaultFolders.olFolderContacts);
                var newContact = (Outlook.ContactItem)mapiFolder.Items.Add(Outlook.OlItemType.olContactItem);
                    newContact.FirstName=contactEntity.FirstName;
                    newContact.LastName=contactEntity.LastName;
                    newContact.Email1Address = contactEntity.Email1Address;
                    newContact.CustomerID = contactEntity.CustomerID;
                    newContact.PrimaryTelephoneNumber = contactEntity.PrimaryTelephoneNumber;
                    newContact.MailingAddressStreet = contactEntity.MailingAddressStreet;
                    newContact.MailingAddressCity = contactEntity.MailingAddressCity;
                    newContact.MailingAddressState = contactEntity.MailingAddressState;
                    // The item created by Items.Add is only kept in the folder once Save is
                    // called.
                    newContact.Save();
            }
            else
            {
                // Reached when a subfolder with exactly this name exists, so the indexer by name
                // finds it; the eight fields are copied the same way as in the branch above.
                var newContact =(Outlook.ContactItem)(oApp.GetNamespace("MAPI").GetDefaultFolder(Outlook.OlDefaultFolders.olFolderContacts).Folders[newFolderName].Items.Add(Outlook.OlItemType.olContactItem));                
                {
                    newContact.FirstName = contactEntity.FirstName;
                    newContact.LastName = contactEntity.LastName;
                    newContact.Email1Address = contactEntity.Email1Address;
                    newContact.CustomerID = contactEntity.CustomerID;
                    newContact.PrimaryTelephoneNumber = contactEntity.PrimaryTelephoneNumber;
                    newContact.MailingAddressStreet = contactEntity.MailingAddressStreet;
                    newContact.MailingAddressCity = contactEntity.MailingAddressCity;
                    newContact.MailingAddressState = contactEntity.MailingAddressState;                    
                    newContact.Save();

                }
            }
        }

        /// <summary>
        /// Returns true when no direct subfolder of the given parent has exactly this name, and
        /// false at the first match; nested folders are not searched. SaveFolder passes the default
        /// Contacts folder as primaryCalendar.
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
