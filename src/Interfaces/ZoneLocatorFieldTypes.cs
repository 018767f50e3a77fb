/*
 * Lists the kinds of zone locator entry, from TextField at 0 to ZoneField at 5.
 */
namespace MelbeTor.Interfaces
{
    public enum ZoneLocatorFieldTypes
    {
        TextField,
        RegistrationField,
        OmrField,
        Group,
        BarcodeField,
        ZoneField,
    }
}
