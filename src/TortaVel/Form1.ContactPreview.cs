/*
 * Turns the contact fields of one message header into a text file and shows that file in
 * webBrowser1. ShowContactItem reads msghdr.contactInfoData and walks a fixed series of fields.
 * For each field that is present, it builds one entry: a resource prefix, the value, and a closing
 * `">` with a carriage return. It passes the whole entry through quoteXMLCharacters before
 * appending it. Address-list fields first go through cleanControlCharacters, which relies on
 * olmReader to turn the list into text. The result is written under strParentDirectory, which
 * depends on tempPath, and the browser is then pointed at that file.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using Aspose.Email;
using Aspose.Email.Mapi;
using System.Windows.Forms.VisualStyles;
namespace TortaVel
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Builds the contact preview from msghdr.contactInfoData, writes it to a file and points
        /// webBrowser1 at that file. When contactInfoData is null, no file is written and the
        /// browser keeps whatever it showed before.
        /// </summary>
        private void ShowContactItem(clsMessageHeader msghdr)

        {
            // A null contactInfoData skips everything, including the file write. msghdr itself
            // must not be null, since reading its field would throw a NullReferenceException
            // before any check runs.
            ContactInfoData contactInfoData = msghdr.contactInfoData;
            // Entries accumulate here in the exact order of the if-blocks below, so moving a block
            // moves that field's entry in the preview.
            System.Text.StringBuilder contactFile = new System.Text.StringBuilder();
            // One variable is reused by every block. Each block first assigns a fresh resource
            // prefix to it, so text from an earlier field never carries into the next entry.
            string line = "";
            if (contactInfoData != null)
            {
                // The first six blocks handle address lists and use a stricter rule than the
                // scalar fields further down. A null list is skipped, and so is a list whose text
                // is empty once control characters are stripped. An entry is written only when
                // real text remains.
                if (contactInfoData.OPFContactCopyDefaultEmailAddress != null)
                {
                    // The prefix is assigned before the emptiness check. When the check fails,
                    // line holds only the prefix and is discarded, because the next block
                    // overwrites it.
                    line = global::TortaVel.Resources.OPFContactCopyDefaultEmailAddress;
                    // cleanControlCharacters runs twice per list: once here for the test and again
                    // to append. The list is converted and scanned both times, and both results
                    // match as long as the list does not change in between.
                    if (!string.IsNullOrEmpty(cleanControlCharacters(contactInfoData.OPFContactCopyDefaultEmailAddress)))
                    {
                        line += cleanControlCharacters(contactInfoData.OPFContactCopyDefaultEmailAddress);
                        // The suffix ends in a bare carriage return, and AppendLine then adds
                        // Environment.NewLine. On Windows each entry therefore ends with CR CR LF,
                        // so the file has two carriage returns before every line feed.
                        line += "\">\r";
                        // Escaping covers the whole assembled entry, not just the value: the
                        // resource prefix, the value and the closing `">` all pass through
                        // SecurityElement.Escape. With a value of `Ann <a@b>`, the tail becomes
                        // `Ann &lt;a@b&gt;&quot;&gt;` followed by the carriage return, which
                        // Escape leaves as it is.
                        line = quoteXMLCharacters(line);
                        contactFile.Append(line);
                        contactFile.AppendLine();
                    }
                }

                // The default IM address is a list of OLMEmailAddress like the email fields,
                // because it goes through the same cleanControlCharacters overload. It gets the
                // same two-stage null and empty check.
                if (contactInfoData.OPFContactCopyDefaultIMAddress != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyDefaultIMAddress;
                    if (!string.IsNullOrEmpty(cleanControlCharacters(contactInfoData.OPFContactCopyDefaultIMAddress)))
                    {
                        line += cleanControlCharacters(contactInfoData.OPFContactCopyDefaultIMAddress);
                        line += "\">\r";
                        line = quoteXMLCharacters(line);
                        contactFile.Append(line);
                        contactFile.AppendLine();
                    }
                }

                // The three email address lists (List, List1, List2) each produce their own entry,
                // in that order. An empty list simply leaves its entry out, and later entries are
                // not shifted or renumbered.
                if (contactInfoData.OPFContactCopyEmailAddressList != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyEmailAddressList;
                    if (!string.IsNullOrEmpty(cleanControlCharacters(contactInfoData.OPFContactCopyEmailAddressList)))
                    {
                        line += cleanControlCharacters(contactInfoData.OPFContactCopyEmailAddressList);
                        line += "\">\r";
                        line = quoteXMLCharacters(line);
                        contactFile.Append(line);
                        contactFile.AppendLine();
                    }
                }

                if (contactInfoData.OPFContactCopyEmailAddressList1 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyEmailAddressList1;
                    if (!string.IsNullOrEmpty(cleanControlCharacters(contactInfoData.OPFContactCopyEmailAddressList1)))
                    {
                        line += cleanControlCharacters(contactInfoData.OPFContactCopyEmailAddressList1);
                        line += "\">\r";
                        line = quoteXMLCharacters(line);
                        contactFile.Append(line);
                        contactFile.AppendLine();
                    }
                }

                if (contactInfoData.OPFContactCopyEmailAddressList2 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyEmailAddressList2;
                    if (!string.IsNullOrEmpty(cleanControlCharacters(contactInfoData.OPFContactCopyEmailAddressList2)))
                    {
                        line += cleanControlCharacters(contactInfoData.OPFContactCopyEmailAddressList2);
                        line += "\">\r";
                        line = quoteXMLCharacters(line);
                        contactFile.Append(line);
                        contactFile.AppendLine();
                    }
                }

                // This is the last address-list block. From the next block on, fields are only
                // tested for null.
                if (contactInfoData.OPFContactCopyIMAddressList != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyIMAddressList;
                    if (!string.IsNullOrEmpty(cleanControlCharacters(contactInfoData.OPFContactCopyIMAddressList)))
                    {
                        line += cleanControlCharacters(contactInfoData.OPFContactCopyIMAddressList);
                        line += "\">\r";
                        line = quoteXMLCharacters(line);
                        contactFile.Append(line);
                        contactFile.AppendLine();
                    }
                }

                // From here on, scalar fields skip cleanControlCharacters. A non-null but empty
                // value still writes an entry that holds just the prefix and suffix. Any control
                // characters inside a value reach the file, because Escape only replaces the five
                // XML-reserved characters.
                if (contactInfoData.OPFContactCopyDueDateTime != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyDueDateTime;
                    // String concatenation turns the value into text through its ToString.
                    // Non-string values therefore show in their type's default string form, with
                    // no format chosen here.
                    line += contactInfoData.OPFContactCopyDueDateTime;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // This block follows the due-date pattern exactly. Start and due entries sit next
                // to each other only because their blocks are adjacent.
                if (contactInfoData.OPFContactCopyStartDateTime != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyStartDateTime;
                    line += contactInfoData.OPFContactCopyStartDateTime;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The anniversary uses the same null-only test, so its text comes from
                // concatenation like the other dates.
                if (contactInfoData.OPFContactCopyAnniversary != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyAnniversary;
                    line += contactInfoData.OPFContactCopyAnniversary;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Phone values are copied as they are. Characters such as `+`, spaces or
                // parentheses are not XML-reserved and pass through Escape untouched.
                if (contactInfoData.OPFContactCopyAssistantPhone != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyAssistantPhone;
                    line += contactInfoData.OPFContactCopyAssistantPhone;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The prefix here comes from the OPFContactAstrologySign resource, whose name does
                // not match the field's name. A search of the resources by field name will not
                // find it.
                if (contactInfoData.OPFContactCopyAstrologySign != null)
                {
                    line = global::TortaVel.Resources.OPFContactAstrologySign;
                    line += contactInfoData.OPFContactCopyAstrologySign;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Blood type follows the same null-only rule, with its value text appended after
                // the prefix.
                if (contactInfoData.OPFContactCopyBloodType != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBloodType;
                    line += contactInfoData.OPFContactCopyBloodType;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyBusinessFax != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessFax;
                    line += contactInfoData.OPFContactCopyBusinessFax;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Web addresses are treated as plain text and not as links. Escape turns any `&`
                // in a query string into `&amp;`, so `a?x=1&y=2` is written as `a?x=1&amp;y=2`.
                if (contactInfoData.OPFContactCopyBusinessHomePage != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessHomePage;
                    line += contactInfoData.OPFContactCopyBusinessHomePage;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Business Phone2 appears well before the main business phone entry, because its
                // block comes earlier in this sequence.
                if (contactInfoData.OPFContactCopyBusinessPhone2 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessPhone2;
                    line += contactInfoData.OPFContactCopyBusinessPhone2;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Age is appended through concatenation like the other scalar fields, so numeric
                // values appear in their default string form.
                if (contactInfoData.OPFContactCopyAge != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyAge;
                    line += contactInfoData.OPFContactCopyAge;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The birthday sits apart from the anniversary and the other dates; the entry
                // order follows the blocks, not any grouping by meaning.
                if (contactInfoData.OPFContactCopyBirthday != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBirthday;
                    line += contactInfoData.OPFContactCopyBirthday;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyBusinessCity != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessCity;
                    line += contactInfoData.OPFContactCopyBusinessCity;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The company entry sits between city and phone, because the preview follows block
                // order rather than grouping the address parts together.
                if (contactInfoData.OPFContactCopyBusinessCompany != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessCompany;
                    line += contactInfoData.OPFContactCopyBusinessCompany;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }


                // The main business phone comes here, after city and company and just before the
                // cell phone.
                if (contactInfoData.OPFContactCopyBusinessPhone != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessPhone;
                    line += contactInfoData.OPFContactCopyBusinessPhone;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCellPhone != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCellPhone;
                    line += contactInfoData.OPFContactCopyCellPhone;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }


                // Country, department, office, state, street address, title and zip follow in this
                // run of blocks. Each is written only when non-null, so a partial address yields
                // only the parts that are set.
                if (contactInfoData.OPFContactCopyBusinessCountry != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessCountry;
                    line += contactInfoData.OPFContactCopyBusinessCountry;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyBusinessDepartment != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessDepartment;
                    line += contactInfoData.OPFContactCopyBusinessDepartment;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyBusinessOffice != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessOffice;
                    line += contactInfoData.OPFContactCopyBusinessOffice;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyBusinessState != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessState;
                    line += contactInfoData.OPFContactCopyBusinessState;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // A street address can span several lines. Its line breaks pass through Escape
                // unchanged, so one entry can cover several lines of the file.
                if (contactInfoData.OPFContactCopyBusinessStreetAddress != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessStreetAddress;
                    line += contactInfoData.OPFContactCopyBusinessStreetAddress;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyBusinessTitle != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessTitle;
                    line += contactInfoData.OPFContactCopyBusinessTitle;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyBusinessZip != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyBusinessZip;
                    line += contactInfoData.OPFContactCopyBusinessZip;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Display, first and last name each get their own entry. None is built from the
                // others, so a contact with only a display name shows just that one name line.
                if (contactInfoData.OPFContactCopyDisplayName != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyDisplayName;
                    line += contactInfoData.OPFContactCopyDisplayName;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyFirstName != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyFirstName;
                    line += contactInfoData.OPFContactCopyFirstName;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyLastName != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyLastName;
                    line += contactInfoData.OPFContactCopyLastName;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The modification date is appended as the text concatenation gives for its type,
                // like the other date fields.
                if (contactInfoData.OPFContactCopyModDate != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyModDate;
                    line += contactInfoData.OPFContactCopyModDate;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Notes and NotesPlain are independent. When both are non-null, both entries
                // appear, one after the other. Their embedded line breaks survive escaping, and
                // markup characters such as `<` in the notes become `&lt;`.
                if (contactInfoData.OPFContactCopyNotes != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyNotes;
                    line += contactInfoData.OPFContactCopyNotes;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyNotesPlain != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyNotesPlain;
                    line += contactInfoData.OPFContactCopyNotesPlain;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Flag status and contact type are turned into text by concatenation like the
                // rest, so each shows its value's default string form and not a looked-up label.
                if (contactInfoData.OPFContactGetFlagStatus != null)
                {
                    line = global::TortaVel.Resources.OPFContactGetFlagStatus;
                    line += contactInfoData.OPFContactGetFlagStatus;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactType != null)
                {
                    line = global::TortaVel.Resources.OPFContactType;
                    line += contactInfoData.OPFContactType;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The home address parts (city, country, state, street, zip) follow, each under
                // its own null test and in this fixed order.
                if (contactInfoData.OPFContactCopyHomeCity != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomeCity;
                    line += contactInfoData.OPFContactCopyHomeCity;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyHomeCountry != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomeCountry;
                    line += contactInfoData.OPFContactCopyHomeCountry;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyHomeState != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomeState;
                    line += contactInfoData.OPFContactCopyHomeState;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyHomeStreetAddress != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomeStreetAddress;
                    line += contactInfoData.OPFContactCopyHomeStreetAddress;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyHomeZip != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomeZip;
                    line += contactInfoData.OPFContactCopyHomeZip;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The children's names are copied as one value; nothing here splits or joins them.
                if (contactInfoData.OPFContactCopyChildren != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyChildren;
                    line += contactInfoData.OPFContactCopyChildren;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The numbered custom data fields 1 to 5 come first, then custom dates 1 to 3,
                // then custom phones 1 to 4. The entries for each group appear in their numeric
                // order.
                if (contactInfoData.OPFContactCopyCustom1Data != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustom1Data;
                    line += contactInfoData.OPFContactCopyCustom1Data;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustom2Data != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustom2Data;
                    line += contactInfoData.OPFContactCopyCustom2Data;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustom3Data != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustom3Data;
                    line += contactInfoData.OPFContactCopyCustom3Data;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustom4Data != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustom4Data;
                    line += contactInfoData.OPFContactCopyCustom4Data;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustom5Data != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustom5Data;
                    line += contactInfoData.OPFContactCopyCustom5Data;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The custom dates follow the same null-only rule as the other dates, so their
                // text also comes from concatenation.
                if (contactInfoData.OPFContactCopyCustomDate1 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustomDate1;
                    line += contactInfoData.OPFContactCopyCustomDate1;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustomDate2 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustomDate2;
                    line += contactInfoData.OPFContactCopyCustomDate2;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustomDate3 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustomDate3;
                    line += contactInfoData.OPFContactCopyCustomDate3;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustomPhone1 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustomPhone1;
                    line += contactInfoData.OPFContactCopyCustomPhone1;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustomPhone2 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustomPhone2;
                    line += contactInfoData.OPFContactCopyCustomPhone2;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustomPhone3 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustomPhone3;
                    line += contactInfoData.OPFContactCopyCustomPhone3;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyCustomPhone4 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyCustomPhone4;
                    line += contactInfoData.OPFContactCopyCustomPhone4;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The furigana children's names are handled like any other text value. Non-ASCII
                // characters are not XML-reserved and pass through Escape unchanged.
                if (contactInfoData.OPFContactCopyFuriganaChildrensNames != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyFuriganaChildrensNames;
                    line += contactInfoData.OPFContactCopyFuriganaChildrensNames;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Home fax, the two home phones and the home web page follow, each under its own
                // null test.
                if (contactInfoData.OPFContactCopyHomeFax != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomeFax;
                    line += contactInfoData.OPFContactCopyHomeFax;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyHomePhone != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomePhone;
                    line += contactInfoData.OPFContactCopyHomePhone;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyHomePhone2 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomePhone2;
                    line += contactInfoData.OPFContactCopyHomePhone2;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyHomeWebPage != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyHomeWebPage;
                    line += contactInfoData.OPFContactCopyHomeWebPage;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyInterests != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyInterests;
                    line += contactInfoData.OPFContactCopyInterests;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Middle name and nickname appear here, well after first and last name, because
                // their blocks come later in the sequence.
                if (contactInfoData.OPFContactCopyMiddleName != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyMiddleName;
                    line += contactInfoData.OPFContactCopyMiddleName;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyNickName != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyNickName;
                    line += contactInfoData.OPFContactCopyNickName;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The other address parts (city, country, fax, phone, state, street, zip) come
                // next in fixed order. Each appears only when non-null.
                if (contactInfoData.OPFContactCopyOtherCity != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyOtherCity;
                    line += contactInfoData.OPFContactCopyOtherCity;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyOtherCountry != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyOtherCountry;
                    line += contactInfoData.OPFContactCopyOtherCountry;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyOtherFax != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyOtherFax;
                    line += contactInfoData.OPFContactCopyOtherFax;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyOtherPhone != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyOtherPhone;
                    line += contactInfoData.OPFContactCopyOtherPhone;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyOtherState != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyOtherState;
                    line += contactInfoData.OPFContactCopyOtherState;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyOtherStreetAddress != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyOtherStreetAddress;
                    line += contactInfoData.OPFContactCopyOtherStreetAddress;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyOtherZip != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyOtherZip;
                    line += contactInfoData.OPFContactCopyOtherZip;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // Pager and radio phone each get their own entry; they are not grouped with the
                // other phone numbers.
                if (contactInfoData.OPFContactCopyPager != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyPager;
                    line += contactInfoData.OPFContactCopyPager;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopyRadioPhone != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyRadioPhone;
                    line += contactInfoData.OPFContactCopyRadioPhone;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The name suffix and the spouse's name follow the same null-only pattern.
                if (contactInfoData.OPFContactCopySetNameSuffix != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopySetNameSuffix;
                    line += contactInfoData.OPFContactCopySetNameSuffix;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCopySpousesName != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopySpousesName;
                    line += contactInfoData.OPFContactCopySpousesName;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The title entry is separate from the business title written earlier, so a
                // contact can show both lines.
                if (contactInfoData.OPFContactCopyTitle != null)
                {
                    line = global::TortaVel.Resources.OPFContactCopyTitle;
                    line += contactInfoData.OPFContactCopyTitle;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // CustomData5 through CustomData8 are separate properties from the Custom1Data to
                // Custom5Data written earlier. A contact can therefore show two different entries
                // that both carry a 5.
                if (contactInfoData.OPFContactCustomData5 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCustomData5;
                    line += contactInfoData.OPFContactCustomData5;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCustomData6 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCustomData6;
                    line += contactInfoData.OPFContactCustomData6;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCustomData7 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCustomData7;
                    line += contactInfoData.OPFContactCustomData7;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                if (contactInfoData.OPFContactCustomData8 != null)
                {
                    line = global::TortaVel.Resources.OPFContactCustomData8;
                    line += contactInfoData.OPFContactCustomData8;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }

                // The main phone is the last entry written, so it always ends the preview text
                // when it is present.
                if (contactInfoData.OPFContactMainPhone != null)
                {
                    line = global::TortaVel.Resources.OPFContactMainPhone;
                    line += contactInfoData.OPFContactMainPhone;
                    line += "\">\r";
                    line = quoteXMLCharacters(line);
                    contactFile.Append(line);
                    contactFile.AppendLine();
                }


                // The file name does not depend on the contact, so each call overwrites the file
                // left by the previous contact in the same temp folder.
                string fileName = strParentDirectory + Resources.ItemContact;

                // This StreamWriter constructor creates the file, or truncates an existing one. It
                // writes UTF-8 without a byte order mark.
                System.IO.StreamWriter plFile = new System.IO.StreamWriter(fileName);
                string strContact = contactFile.ToString();
                plFile.Write(strContact);
                // Close flushes the buffered text. It has to run before navigation so that the
                // browser reads the complete file and not a partly written one.
                plFile.Close();
                // Navigation happens only when the file is present after the write. Otherwise the
                // browser keeps its current page.
                if (File.Exists(fileName))
                {
                    // A Uri built from an absolute local path becomes a file URI, and assigning
                    // Url starts navigation. tempPath must therefore be absolute, because a
                    // relative path here throws UriFormatException.
                    webBrowser1.Url = new System.Uri(fileName);
                }
            }
        }

        /// <summary>
        /// The current archive's temp folder, ending with a separator.
        /// </summary>
        private string strParentDirectory
        {
            // The separator is always appended. A tempPath that already ends with one therefore
            // yields two, and file names are built by plain concatenation after this.
            get { return tempPath + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// A contact's address list as one line, without the control characters XML can't hold.
        /// </summary>
        private string cleanControlCharacters(System.Collections.Generic.List<OLMEmailAddress> addresses)
        {
            // Characters below 0x20 are removed except tab, line feed and carriage return, which
            // XML allows. For example, `a\x01b\tc` becomes `ab\tc`. The text comes from
            // olmReader.GetEmailAddress, and a null result from it would make Regex.Replace throw
            // ArgumentNullException.
            return System.Text.RegularExpressions.Regex.Replace(olmReader.GetEmailAddress(addresses), "[\\x00-\\x08\\x0B\\x0C\\x0E-\\x1F]", "");
        }

        /// <summary>
        /// Escapes the characters that XML gives a meaning: &amp; &lt; &gt; " '.
        /// </summary>
        private string quoteXMLCharacters(string text)
        {
            // Escape replaces only `&`, `<`, `>`, `"` and `'`. For example, `O'Neil & Co` becomes
            // `O&apos;Neil &amp; Co`. A null input returns null, and control characters are left
            // as they are.
            return System.Security.SecurityElement.Escape(text);
        }
    }
}
