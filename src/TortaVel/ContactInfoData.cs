/*
 * Holds one contact's fields as public settable auto-properties, with no behavior of its own. Six
 * properties are lists of OLMEmailAddress and all the others are strings. Nothing here validates,
 * converts or defaults a value, so the code that fills an instance decides each format, and the
 * code that reads it must parse and null-check what it gets.
 */
using System.Collections.Generic;

namespace TortaVel
{
    /// <summary>
    /// There is no constructor or initializer, so an instance made with new starts with every
    /// property null, lists included; check a list for null before iterating it or reading Count.
    /// </summary>
    public class ContactInfoData
    {
        /// <summary>
        /// Default address values are lists, not single items, so they may hold zero, one or
        /// several entries, and nothing here requires one to be present.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyDefaultEmailAddress { get; set; }
        /// <summary>
        /// The lists with IM in their names use the same element type as the email lists, so a
        /// single element type serves both kinds.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyDefaultIMAddress { get; set; }
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList { get; set; }
        /// <summary>
        /// The numbered lists are separate properties; nothing ties them to the unnumbered list or
        /// keeps their contents in step.
        /// </summary>
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList1 { get; set; }
        public List<OLMEmailAddress> OPFContactCopyEmailAddressList2 { get; set; }
        public List<OLMEmailAddress> OPFContactCopyIMAddressList { get; set; }
        /// <summary>
        /// Date-like values (due, start, anniversary, birthday, modification and custom dates) are
        /// plain strings, so sorting or comparing them directly is a text comparison: "10/2" orders
        /// before "9/2".
        /// </summary>
        public string OPFContactCopyDueDateTime { get; set; }
        public string OPFContactCopyStartDateTime { get; set; }
        public string OPFContactCopyAnniversary { get; set; }
        public string OPFContactCopyAssistantPhone { get; set; }
        public string OPFContactCopyAstrologySign { get; set; }
        public string OPFContactCopyBloodType { get; set; }
        public string OPFContactCopyBusinessFax { get; set; }
        public string OPFContactCopyBusinessHomePage { get; set; }
        public string OPFContactCopyBusinessPhone2 { get; set; }
        /// <summary>
        /// These flags are strings, not bool, so tests must compare text, and a null or empty value
        /// carries no built-in true or false.
        /// </summary>
        public string OPFContactCanDelete { get; set; }
        public string OPFContactCanEdit { get; set; }
        /// <summary>
        /// Age is held apart from Birthday, and nothing here keeps the two consistent.
        /// </summary>
        public string OPFContactCopyAge { get; set; }
        public string OPFContactCopyBirthday { get; set; }
        public string OPFContactCopyBusinessCity { get; set; }
        public string OPFContactCopyBusinessCompany { get; set; }
        public string OPFContactCopyBusinessPhone { get; set; }
        public string OPFContactCopyCellPhone { get; set; }
        public string OPFContactCopyBusinessCountry { get; set; }
        public string OPFContactCopyBusinessDepartment { get; set; }
        public string OPFContactCopyBusinessOffice { get; set; }
        public string OPFContactCopyBusinessState { get; set; }
        public string OPFContactCopyBusinessStreetAddress { get; set; }
        public string OPFContactCopyBusinessTitle { get; set; }
        public string OPFContactCopyBusinessZip { get; set; }
        public string OPFContactCopyContactImage { get; set; }
        public string OPFContactCopyDisplayName { get; set; }
        public string OPFContactCopyFirstName { get; set; }
        public string OPFContactCopyLastName { get; set; }
        public string OPFContactCopyModDate { get; set; }
        /// <summary>
        /// Notes and NotesPlain are independent, so setting one leaves the other unchanged.
        /// </summary>
        public string OPFContactCopyNotes { get; set; }
        public string OPFContactCopyNotesPlain { get; set; }
        public string OPFContactGetFlagStatus { get; set; }
        public string OPFContactIsJapaneseContact { get; set; }
        public string OPFContactType { get; set; }
        public string OPFContactCopyHomeCity { get; set; }
        public string OPFContactCopyHomeCountry { get; set; }
        public string OPFContactCopyHomeState { get; set; }
        public string OPFContactCopyHomeStreetAddress { get; set; }
        public string OPFContactCopyHomeZip { get; set; }
        public string OPFContactCopyChildren { get; set; }
        /// <summary>
        /// Custom1Data through Custom5Data are distinct from CustomData5 through CustomData8
        /// further down, so writing Custom5Data does not change CustomData5.
        /// </summary>
        public string OPFContactCopyCustom1Data { get; set; }
        public string OPFContactCopyCustom2Data { get; set; }
        public string OPFContactCopyCustom3Data { get; set; }
        public string OPFContactCopyCustom4Data { get; set; }
        public string OPFContactCopyCustom5Data { get; set; }
        public string OPFContactCopyCustomDate1 { get; set; }
        public string OPFContactCopyCustomDate2 { get; set; }
        public string OPFContactCopyCustomDate3 { get; set; }
        public string OPFContactCopyCustomPhone1 { get; set; }
        public string OPFContactCopyCustomPhone2 { get; set; }
        public string OPFContactCopyCustomPhone3 { get; set; }
        public string OPFContactCopyCustomPhone4 { get; set; }
        public string OPFContactCopyFuriganaChildrensNames { get; set; }
        public string OPFContactCopyHomeFax { get; set; }
        public string OPFContactCopyHomePhone { get; set; }
        public string OPFContactCopyHomePhone2 { get; set; }
        public string OPFContactCopyHomeWebPage { get; set; }
        public string OPFContactCopyInterests { get; set; }
        public string OPFContactCopyMiddleName { get; set; }
        public string OPFContactCopyNickName { get; set; }
        public string OPFContactCopyOtherCity { get; set; }
        public string OPFContactCopyOtherCountry { get; set; }
        public string OPFContactCopyOtherFax { get; set; }
        public string OPFContactCopyOtherPhone { get; set; }
        public string OPFContactCopyOtherState { get; set; }
        public string OPFContactCopyOtherStreetAddress { get; set; }
        public string OPFContactCopyOtherZip { get; set; }
        public string OPFContactCopyPager { get; set; }
        public string OPFContactCopyRadioPhone { get; set; }
        public string OPFContactCopySetNameSuffix { get; set; }
        public string OPFContactCopySpousesName { get; set; }
        public string OPFContactCopyTitle { get; set; }
        /// <summary>
        /// These four properties do not share storage with the CopyCustom properties above.
        /// </summary>
        public string OPFContactCustomData5 { get; set; }
        public string OPFContactCustomData6 { get; set; }
        public string OPFContactCustomData7 { get; set; }
        public string OPFContactCustomData8 { get; set; }
        /// <summary>
        /// MainPhone is separate from the business, home and other phone fields, and nothing here
        /// fills it from them.
        /// </summary>
        public string OPFContactMainPhone { get; set; }
    }
}
