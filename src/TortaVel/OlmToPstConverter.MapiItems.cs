/*
 * Builds Aspose MAPI items from the parsed archive records. Mail, contact, calendar, task and note
 * each map field by field, with empty text fields falling back to alternatives and date texts
 * passed through GetDateTime. Mail is the only conversion that reads the archive again, extracting
 * each attachment's bytes from zipfile, so zipfile must still be open when it runs.
 * MailMessageFromOLM reuses the mail conversion.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Aspose.Email.Mapi;
using MimeKit;

namespace TortaVel
{
    /// <summary>
    /// Conversions of the items read from the archive into MAPI items, for the exports and the
    /// migrations.
    /// </summary>
    public partial class OlmToPstConverter
    {
        /// <summary>
        /// One mail: sender, recipients, subject, received time, bodies and the attachments, whose
        /// files are read from the archive.
        /// </summary>
        public MapiMessage ConvertMailtoPST(OLMMessageInfo olmMessage)
        {
            // Only MessageInfo is read, and it must be non-null, which holds for mail records.
            MessageInfo info = olmMessage.MessageInfo;
            MapiMessage message = new MapiMessage();
            MailboxAddress from;
            // MimeKit splits a "Name <address>" text into its parts, so the name goes to
            // SenderName and the address to SenderEmailAddress. A null, empty or unparsable value
            // is kept whole as the sender address with no name.
            if (!string.IsNullOrEmpty(info.FromEmailAddress) && MailboxAddress.TryParse(info.FromEmailAddress, out from))
            {
                message.SenderName = from.Name;
                message.SenderEmailAddress = from.Address;
            }
            else
            {
                message.SenderEmailAddress = info.FromEmailAddress;
            }
            // Recipients stay display text with their separators normalized by Addresses; no
            // recipient entries are added to the message.
            message.DisplayTo = Addresses(info.ToEmailAddress);
            message.DisplayCc = Addresses(info.CcEmailAddress);
            message.Subject = info.Subject ?? "";
            message.DeliveryTime = GetDateTime(info.ReceivedTime);
            if (!string.IsNullOrEmpty(info.HTMLBody))
            {
                message.BodyHtml = info.HTMLBody;
            }
            // A non-empty plain body wins; otherwise the body comes from GetText of the HTML body,
            // which may itself be null or empty.
            message.Body = !string.IsNullOrEmpty(info.TextBody) ? info.TextBody : GetText(info.HTMLBody);

            if (info.EmailAttachments != null)
            {
                foreach (Attachments attachment in info.EmailAttachments)
                {
                    string name = "";
                    if (attachment.Attachment != null)
                    {
                        // Attribute names match case-insensitively and the loop does not stop
                        // early, so when several OPFAttachmentName attributes exist the last one
                        // names the attachment.
                        foreach (NodeAttibute node in attachment.Attachment)
                        {
                            if (node.Name != null && node.Name.ToLower() == "opfattachmentname")
                            {
                                name = node.Value;
                            }
                        }
                    }
                    // An attachment with no archive path is skipped entirely, even when it has a
                    // name.
                    if (string.IsNullOrEmpty(attachment.FullPath))
                    {
                        continue;
                    }
                    using (MemoryStream data = new MemoryStream())
                    {
                        // The whole entry is extracted into memory, and ToArray copies its bytes
                        // out before the stream is disposed.
                        zipfile.ExtractFile(attachment.FullPath, data);
                        // The file-name part of the zip path stands in when no name attribute was
                        // found; for example, a path ending in "Attachments/report.pdf" gives
                        // "report.pdf".
                        message.Attachments.Add(name != "" ? name : Path.GetFileName(attachment.FullPath), data.ToArray());
                    }
                }
            }
            return message;
        }

        public Aspose.Email.MailMessage MailMessageFromOLM(OLMMessageInfo olmMessage)
        {
            // Goes through the MAPI message, so attachments are again read from the archive and
            // the same fallbacks apply.
            return ConvertMailtoPST(olmMessage).ToMailMessage();
        }

        public MapiContact GetAsMapiContact(ContactInfoData contact)
        {
            MapiContact mapiContact = new MapiContact();
            string displayName = contact.OPFContactCopyDisplayName;
            if (string.IsNullOrEmpty(displayName))
            {
                // Without a display name, first and last name are joined and trimmed: a first name
                // "Ann" with no last name gives "Ann", and neither name gives an empty subject.
                displayName = ((contact.OPFContactCopyFirstName ?? "") + " " + (contact.OPFContactCopyLastName ?? "")).Trim();
            }
            mapiContact.Subject = displayName;
            // Plain notes win over GetText of the formatted notes, as for mail bodies.
            mapiContact.Body = !string.IsNullOrEmpty(contact.OPFContactCopyNotesPlain) ? contact.OPFContactCopyNotesPlain : GetText(contact.OPFContactCopyNotes);

            mapiContact.NameInfo.DisplayName = displayName;
            mapiContact.NameInfo.GivenName = contact.OPFContactCopyFirstName;
            mapiContact.NameInfo.MiddleName = contact.OPFContactCopyMiddleName;
            mapiContact.NameInfo.Surname = contact.OPFContactCopyLastName;
            mapiContact.NameInfo.Nickname = contact.OPFContactCopyNickName;

            mapiContact.ProfessionalInfo.CompanyName = contact.OPFContactCopyBusinessCompany;
            mapiContact.ProfessionalInfo.DepartmentName = contact.OPFContactCopyBusinessDepartment;
            mapiContact.ProfessionalInfo.OfficeLocation = contact.OPFContactCopyBusinessOffice;
            mapiContact.ProfessionalInfo.Title = contact.OPFContactCopyBusinessTitle;
            mapiContact.PersonalInfo.BusinessHomePage = contact.OPFContactCopyBusinessHomePage;
            mapiContact.PersonalInfo.SpouseName = contact.OPFContactCopySpousesName;

            // SetAddress copies every part as given, nulls included, into the three address slots.
            SetAddress(mapiContact.PhysicalAddresses.WorkAddress, contact.OPFContactCopyBusinessStreetAddress, contact.OPFContactCopyBusinessCity, contact.OPFContactCopyBusinessState, contact.OPFContactCopyBusinessZip, contact.OPFContactCopyBusinessCountry);
            SetAddress(mapiContact.PhysicalAddresses.HomeAddress, contact.OPFContactCopyHomeStreetAddress, contact.OPFContactCopyHomeCity, contact.OPFContactCopyHomeState, contact.OPFContactCopyHomeZip, contact.OPFContactCopyHomeCountry);
            SetAddress(mapiContact.PhysicalAddresses.OtherAddress, contact.OPFContactCopyOtherStreetAddress, contact.OPFContactCopyOtherCity, contact.OPFContactCopyOtherState, contact.OPFContactCopyOtherZip, contact.OPFContactCopyOtherCountry);

            // The default address first, then the address list, without repeats; Outlook keeps three.
            List<OLMEmailAddress> emails = new List<OLMEmailAddress>();
            // Null lists are skipped, entries with an empty address are dropped, and addresses
            // compare as exact strings, so two entries differing only in letter case both stay.
            foreach (List<OLMEmailAddress> list in new[] { contact.OPFContactCopyDefaultEmailAddress, contact.OPFContactCopyEmailAddressList, contact.OPFContactCopyEmailAddressList1, contact.OPFContactCopyEmailAddressList2 })
            {
                if (list != null)
                {
                    foreach (OLMEmailAddress email in list)
                    {
                        if (!string.IsNullOrEmpty(email.OPFContactEmailAddressAddress) && !emails.Exists(e => e.OPFContactEmailAddressAddress == email.OPFContactEmailAddressAddress))
                        {
                            emails.Add(email);
                        }
                    }
                }
            }
            MapiContactElectronicAddress[] slots = { mapiContact.ElectronicAddresses.Email1, mapiContact.ElectronicAddresses.Email2, mapiContact.ElectronicAddresses.Email3 };
            // Only the first three kept addresses land in Email1 to Email3; for example, a default
            // address A plus a list holding A and B fills Email1 with A and Email2 with B, and
            // leaves Email3 untouched.
            for (int i = 0; i < emails.Count && i < slots.Length; i++)
            {
                slots[i].EmailAddress = emails[i].OPFContactEmailAddressAddress;
                // An address without its own name takes the contact's display name.
                slots[i].DisplayName = string.IsNullOrEmpty(emails[i].OPFContactEmailAddressName) ? displayName : emails[i].OPFContactEmailAddressName;
            }
            mapiContact.ElectronicAddresses.HomeFax.FaxNumber = contact.OPFContactCopyHomeFax;
            mapiContact.ElectronicAddresses.BusinessFax.FaxNumber = contact.OPFContactCopyBusinessFax;

            mapiContact.Telephones.AssistantTelephoneNumber = contact.OPFContactCopyAssistantPhone;
            mapiContact.Telephones.BusinessTelephoneNumber = contact.OPFContactCopyBusinessPhone;
            mapiContact.Telephones.Business2TelephoneNumber = contact.OPFContactCopyBusinessPhone2;
            mapiContact.Telephones.HomeTelephoneNumber = contact.OPFContactCopyHomePhone;
            mapiContact.Telephones.Home2TelephoneNumber = contact.OPFContactCopyHomePhone2;
            mapiContact.Telephones.MobileTelephoneNumber = contact.OPFContactCopyCellPhone;
            mapiContact.Telephones.CompanyMainTelephoneNumber = contact.OPFContactMainPhone;
            mapiContact.Telephones.OtherTelephoneNumber = contact.OPFContactCopyOtherPhone;
            mapiContact.Telephones.PagerTelephoneNumber = contact.OPFContactCopyPager;
            mapiContact.Telephones.RadioTelephoneNumber = contact.OPFContactCopyRadioPhone;
            return mapiContact;
        }

        public MapiCalendar GetAsMapiCalendarItem(AppointmentInfoData appointment)
        {
            MapiCalendar calendar = new MapiCalendar();
            // Only the subject gets an empty-string default; location, organizer and attendees are
            // copied as they are, null included.
            calendar.Subject = appointment.OPFCalendarEventCopySummary ?? "";
            calendar.Body = !string.IsNullOrEmpty(appointment.OPFCalendarEventCopyDescriptionPlain) ? appointment.OPFCalendarEventCopyDescriptionPlain : GetText(appointment.OPFCalendarEventCopyDescription);
            calendar.Location = appointment.OPFCalendarEventCopyLocation;
            // Start and end come from the archive's texts through GetDateTime, the same routine
            // used for the mail's received time.
            calendar.StartDate = GetDateTime(appointment.OPFCalendarEventCopyStartTime);
            calendar.EndDate = GetDateTime(appointment.OPFCalendarEventCopyEndTime);
            calendar.Organizer = appointment.OPFCalendarEventCopyOrganizer;
            calendar.Attendees = appointment.OPFCalendarEventCopyAttendeeList;
            return calendar;
        }

        public MapiTask GetOlmToTask(TaskInfoData task)
        {
            MapiTask mapiTask = new MapiTask();
            // Unlike mail and calendar subjects, a null task name is passed on as null.
            mapiTask.Subject = task.OPFTaskCopyName;
            mapiTask.Body = !string.IsNullOrEmpty(task.OPFTaskCopyNotePlain) ? task.OPFTaskCopyNotePlain : GetText(task.OPFTaskCopyNote);
            mapiTask.DueDate = GetDateTime(task.OPFTaskCopyDueDateTime);
            mapiTask.DateCompleted = GetDateTime(task.OPFTaskCopyCompletedDateTime);
            return mapiTask;
        }

        public MapiNote GetOlmToNote(NoteInfoData note)
        {
            MapiNote mapiNote = new MapiNote();
            mapiNote.Subject = note.OPFNoteCopyTitle;
            // Notes have no plain-text field here, so the body always comes from GetText of the
            // note text.
            mapiNote.Body = GetText(note.OPFNoteCopyText);
            return mapiNote;
        }

        /// <summary>
        /// The archive joins addresses with ";" or ","; MIME wants ",".
        /// </summary>
        private static string Addresses(string addresses)
        {
            // Null or empty comes back unchanged; otherwise every ';' becomes ',', so "A <a>; B
            // <b>" becomes "A <a>, B <b>".
            return string.IsNullOrEmpty(addresses) ? addresses : addresses.Replace(';', ',');
        }

        private static void SetAddress(MapiContactPhysicalAddress address, string street, string city, string state, string zip, string country)
        {
            // Each part overwrites the slot's value, so a null argument leaves that part null.
            address.Street = street;
            address.City = city;
            address.StateOrProvince = state;
            address.PostalCode = zip;
            address.Country = country;
        }
    }
}
