// Stand-in for Aspose.Email.Mapi's MapiContact, its property sets and ContactSaveFormat (paid library, not served here).
// VCard writes a plain vCard 3.0 text; Msg writes an Outlook .msg through MsgKit's Contact (names, addresses, phones, company).
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Aspose.Email.Mapi
{
    public enum ContactSaveFormat
    {
        Msg,
        VCard
    }

    public class MapiContactNamePropertySet
    {
        public string DisplayName { get; set; }
        public string GivenName { get; set; }
        public string MiddleName { get; set; }
        public string Surname { get; set; }
        public string Initials { get; set; }
        public string Nickname { get; set; }
    }

    public class MapiContactProfessionalPropertySet
    {
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public string ManagerName { get; set; }
        public string OfficeLocation { get; set; }
        public string Profession { get; set; }
        public string Title { get; set; }
        public string Assistant { get; set; }
    }

    public class MapiContactPersonalInfoPropertySet
    {
        public string BusinessHomePage { get; set; }
        public string SpouseName { get; set; }
    }

    public class MapiContactPhysicalAddress
    {
        public string Address { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string CountryCode { get; set; }
        public string PostalCode { get; set; }
        public string StateOrProvince { get; set; }
        public string Street { get; set; }
    }

    public class MapiContactPhysicalAddressPropertySet
    {
        private readonly MapiContactPhysicalAddress home = new MapiContactPhysicalAddress();
        private readonly MapiContactPhysicalAddress work = new MapiContactPhysicalAddress();
        private readonly MapiContactPhysicalAddress other = new MapiContactPhysicalAddress();

        public MapiContactPhysicalAddress HomeAddress { get { return home; } }
        public MapiContactPhysicalAddress WorkAddress { get { return work; } }
        public MapiContactPhysicalAddress OtherAddress { get { return other; } }
    }

    public class MapiContactElectronicAddress
    {
        public string DisplayName { get; set; }
        public string EmailAddress { get; set; }
        public string FaxNumber { get; set; }
    }

    public class MapiContactElectronicAddressPropertySet
    {
        private readonly MapiContactElectronicAddress email1 = new MapiContactElectronicAddress();
        private readonly MapiContactElectronicAddress email2 = new MapiContactElectronicAddress();
        private readonly MapiContactElectronicAddress email3 = new MapiContactElectronicAddress();
        private readonly MapiContactElectronicAddress homeFax = new MapiContactElectronicAddress();
        private readonly MapiContactElectronicAddress businessFax = new MapiContactElectronicAddress();

        public MapiContactElectronicAddress Email1 { get { return email1; } }
        public MapiContactElectronicAddress Email2 { get { return email2; } }
        public MapiContactElectronicAddress Email3 { get { return email3; } }
        public MapiContactElectronicAddress HomeFax { get { return homeFax; } }
        public MapiContactElectronicAddress BusinessFax { get { return businessFax; } }
    }

    public class MapiContactTelephonePropertySet
    {
        public string AssistantTelephoneNumber { get; set; }
        public string Business2TelephoneNumber { get; set; }
        public string BusinessTelephoneNumber { get; set; }
        public string CallbackTelephoneNumber { get; set; }
        public string CarTelephoneNumber { get; set; }
        public string CompanyMainTelephoneNumber { get; set; }
        public string Home2TelephoneNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string IsdnNumber { get; set; }
        public string MobileTelephoneNumber { get; set; }
        public string OtherTelephoneNumber { get; set; }
        public string PagerTelephoneNumber { get; set; }
        public string PrimaryTelephoneNumber { get; set; }
        public string RadioTelephoneNumber { get; set; }
        public string TelexNumber { get; set; }
        public string TtyTddPhoneNumber { get; set; }
    }

    public class MapiContact : MapiMessageItemBase
    {
        private readonly MapiContactNamePropertySet nameInfo = new MapiContactNamePropertySet();
        private readonly MapiContactProfessionalPropertySet professionalInfo = new MapiContactProfessionalPropertySet();
        private readonly MapiContactPersonalInfoPropertySet personalInfo = new MapiContactPersonalInfoPropertySet();
        private readonly MapiContactPhysicalAddressPropertySet physicalAddresses = new MapiContactPhysicalAddressPropertySet();
        private readonly MapiContactElectronicAddressPropertySet electronicAddresses = new MapiContactElectronicAddressPropertySet();
        private readonly MapiContactTelephonePropertySet telephones = new MapiContactTelephonePropertySet();

        public MapiContactNamePropertySet NameInfo { get { return nameInfo; } }
        public MapiContactProfessionalPropertySet ProfessionalInfo { get { return professionalInfo; } }
        public MapiContactPersonalInfoPropertySet PersonalInfo { get { return personalInfo; } }
        public MapiContactPhysicalAddressPropertySet PhysicalAddresses { get { return physicalAddresses; } }
        public MapiContactElectronicAddressPropertySet ElectronicAddresses { get { return electronicAddresses; } }
        public MapiContactTelephonePropertySet Telephones { get { return telephones; } }

        public override string MessageClass
        {
            get { return "IPM.Contact"; }
        }

        internal override IEnumerable<KeyValuePair<string, string>> Properties()
        {
            yield return P("DisplayName", nameInfo.DisplayName);
            yield return P("GivenName", nameInfo.GivenName);
            yield return P("MiddleName", nameInfo.MiddleName);
            yield return P("Surname", nameInfo.Surname);
            yield return P("Nickname", nameInfo.Nickname);
            yield return P("Company", professionalInfo.CompanyName);
            yield return P("Department", professionalInfo.DepartmentName);
            yield return P("Office", professionalInfo.OfficeLocation);
            yield return P("JobTitle", professionalInfo.Title);
            yield return P("Assistant", professionalInfo.Assistant);
            yield return P("BusinessHomePage", personalInfo.BusinessHomePage);
            yield return P("Spouse", personalInfo.SpouseName);
            yield return P("Email1", electronicAddresses.Email1.EmailAddress);
            yield return P("Email2", electronicAddresses.Email2.EmailAddress);
            yield return P("Email3", electronicAddresses.Email3.EmailAddress);
            yield return P("HomeFax", electronicAddresses.HomeFax.FaxNumber);
            yield return P("BusinessFax", electronicAddresses.BusinessFax.FaxNumber);
            yield return P("HomeAddress", Join(physicalAddresses.HomeAddress));
            yield return P("WorkAddress", Join(physicalAddresses.WorkAddress));
            yield return P("OtherAddress", Join(physicalAddresses.OtherAddress));
            yield return P("BusinessPhone", telephones.BusinessTelephoneNumber);
            yield return P("BusinessPhone2", telephones.Business2TelephoneNumber);
            yield return P("HomePhone", telephones.HomeTelephoneNumber);
            yield return P("HomePhone2", telephones.Home2TelephoneNumber);
            yield return P("MobilePhone", telephones.MobileTelephoneNumber);
            yield return P("AssistantPhone", telephones.AssistantTelephoneNumber);
            yield return P("CompanyMainPhone", telephones.CompanyMainTelephoneNumber);
            yield return P("OtherPhone", telephones.OtherTelephoneNumber);
            yield return P("Pager", telephones.PagerTelephoneNumber);
            yield return P("RadioPhone", telephones.RadioTelephoneNumber);
        }

        private static string Join(MapiContactPhysicalAddress a)
        {
            return string.Join(", ", new[] { a.Street, a.City, a.StateOrProvince, a.PostalCode, a.Country }.Where(part => !string.IsNullOrEmpty(part)));
        }

        public void Save(string fileName, ContactSaveFormat format)
        {
            if (format == ContactSaveFormat.Msg)
            {
                SaveAsMsgKitContact(fileName);
                return;
            }
            var card = new StringBuilder();
            card.Append("BEGIN:VCARD\r\nVERSION:3.0\r\n");
            Line(card, "N", Esc(nameInfo.Surname) + ";" + Esc(nameInfo.GivenName) + ";" + Esc(nameInfo.MiddleName) + ";;");
            Line(card, "FN", Esc(nameInfo.DisplayName ?? Subject));
            Line(card, "NICKNAME", Esc(nameInfo.Nickname));
            Line(card, "ORG", Esc(professionalInfo.CompanyName) + (string.IsNullOrEmpty(professionalInfo.DepartmentName) ? "" : ";" + Esc(professionalInfo.DepartmentName)));
            Line(card, "TITLE", Esc(professionalInfo.Title));
            foreach (MapiContactElectronicAddress email in new[] { electronicAddresses.Email1, electronicAddresses.Email2, electronicAddresses.Email3 })
                Line(card, "EMAIL;TYPE=INTERNET", Esc(email.EmailAddress));
            Line(card, "TEL;TYPE=WORK", Esc(telephones.BusinessTelephoneNumber));
            Line(card, "TEL;TYPE=HOME", Esc(telephones.HomeTelephoneNumber));
            Line(card, "TEL;TYPE=CELL", Esc(telephones.MobileTelephoneNumber));
            Line(card, "TEL;TYPE=WORK,FAX", Esc(electronicAddresses.BusinessFax.FaxNumber));
            Line(card, "TEL;TYPE=HOME,FAX", Esc(electronicAddresses.HomeFax.FaxNumber));
            Address(card, "WORK", physicalAddresses.WorkAddress);
            Address(card, "HOME", physicalAddresses.HomeAddress);
            Address(card, "OTHER", physicalAddresses.OtherAddress);
            Line(card, "URL", Esc(personalInfo.BusinessHomePage));
            Line(card, "NOTE", Esc(Body));
            card.Append("END:VCARD\r\n");
            File.WriteAllText(fileName, card.ToString(), new UTF8Encoding(false));
        }

        private void SaveAsMsgKitContact(string fileName)
        {
            // Initials, ManagerName, Profession, CountryCode, the combined Address string and the
            // callback, car, ISDN, primary, telex, TTY/TDD and second business numbers are never
            // copied here, so the .msg lacks them, unlike Aspose, which saves every property that
            // was set.
            using (var contact = new MsgKit.Contact(new MsgKit.Sender("", ""), nameInfo.DisplayName ?? Subject ?? ""))
            {
                contact.GivenName = nameInfo.GivenName;
                contact.MiddleName = nameInfo.MiddleName;
                contact.SurName = nameInfo.Surname;
                contact.NickName = nameInfo.Nickname;
                contact.CompanyMain = new MsgKit.ContactCompanyMain { Name = professionalInfo.CompanyName, TelephoneNumber = telephones.CompanyMainTelephoneNumber };
                contact.DepartmentName = professionalInfo.DepartmentName;
                contact.OfficeLocation = professionalInfo.OfficeLocation;
                contact.Title = professionalInfo.Title;
                contact.Assistant = new MsgKit.ContactAssistant { Name = professionalInfo.Assistant, TelephoneNumber = telephones.AssistantTelephoneNumber };
                contact.SpouseName = personalInfo.SpouseName;
                contact.Email1 = MsgKitAddress(electronicAddresses.Email1);
                contact.Email2 = MsgKitAddress(electronicAddresses.Email2);
                contact.Email3 = MsgKitAddress(electronicAddresses.Email3);
                MapiContactPhysicalAddress work = physicalAddresses.WorkAddress, home = physicalAddresses.HomeAddress, other = physicalAddresses.OtherAddress;
                contact.Business = new MsgKit.ContactBusiness { Street = work.Street, City = work.City, State = work.StateOrProvince, PostalCode = work.PostalCode, Country = work.Country, TelephoneNumber = telephones.BusinessTelephoneNumber, FaxNumber = electronicAddresses.BusinessFax.FaxNumber, HomePage = personalInfo.BusinessHomePage };
                contact.Home = new MsgKit.ContactHome { Street = home.Street, City = home.City, State = home.StateOrProvince, PostalCode = home.PostalCode, Country = home.Country, TelephoneNumber = telephones.HomeTelephoneNumber, TelephoneNumber2 = telephones.Home2TelephoneNumber, FaxNumber = electronicAddresses.HomeFax.FaxNumber };
                contact.Other = new MsgKit.ContactOther { Street = other.Street, City = other.City, State = other.StateOrProvince, PostalCode = other.PostalCode, Country = other.Country, TelephoneNumber = telephones.OtherTelephoneNumber };
                contact.MobileTelephoneNumber = telephones.MobileTelephoneNumber;
                contact.PagerTelephoneNumber = telephones.PagerTelephoneNumber;
                contact.RadioTelephoneNumber = telephones.RadioTelephoneNumber;
                contact.BodyText = Body;
                contact.Save(fileName);
            }
        }

        private static MsgKit.Address MsgKitAddress(MapiContactElectronicAddress address)
        {
            return string.IsNullOrEmpty(address.EmailAddress) ? null : new MsgKit.Address(address.EmailAddress, address.DisplayName ?? "");
        }

        private static void Address(StringBuilder card, string type, MapiContactPhysicalAddress a)
        {
            if ((a.Street ?? a.City ?? a.StateOrProvince ?? a.PostalCode ?? a.Country) != null)
                Line(card, "ADR;TYPE=" + type, ";;" + Esc(a.Street) + ";" + Esc(a.City) + ";" + Esc(a.StateOrProvince) + ";" + Esc(a.PostalCode) + ";" + Esc(a.Country));
        }

        private static void Line(StringBuilder card, string name, string value)
        {
            if (!string.IsNullOrEmpty(value) && value.Trim(';') != "")
                card.Append(name).Append(':').Append(value).Append("\r\n");
        }

        internal static string Esc(string value)
        {
            return value == null ? "" : value.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,").Replace("\r\n", "\\n").Replace("\n", "\\n");
        }
    }
}
