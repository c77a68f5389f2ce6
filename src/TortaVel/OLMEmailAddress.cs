namespace TortaVel
{
    /// <summary>
    /// One address of a mail or contact, named as the archive's attributes
    /// (&lt;emailAddress OPFContactEmailAddressAddress="..." OPFContactEmailAddressName="..."/&gt;).
    /// </summary>
    public class OLMEmailAddress
    {
        public string OPFContactEmailAddressAddress { get; set; }
        public string OPFContactEmailAddressName { get; set; }
    }
}
