/*
 * Codes for the 27 contact fields used by claContact.getValue and CompareTo; with no explicit
 * values, First_Name is 0 and each member adds one, so reordering changes the ints CompareTo
 * returns.
 */
namespace ElriTor
{
    public enum eValueContact
    {
        First_Name,
        Last_Name,
        Society,
        Function,
        Email_Professional,
        Email_Personal,
        Email_Other,
        Notes,
        Telephone_Principal, 
        Telephone_Office,
        Telephone_Personal,
        Telephone_Mobile,
        Telephone_Fax,
        Telephone_Fax_Personal,
        Telephone_Other,
        /// <summary>
        /// Address codes start at 15: office 15 to 18, home 19 to 22, other 23 to 26.
        /// </summary>
        Address_Office_Postal_Code,
        Address_Office_Street,
        Address_Office_City,
        Address_Office_Country,
        Address_Personal_Postal_Code,
        Address_Personal_Street,
        Address_Personal_City,
        Address_Personal_Country,
        Address_Other_Postal_Code,
        Address_Other_Street,
        Address_Other_City,
        Address_Other_Country
    }
}
