/*
 * Marker attribute for properties with no data, inherited by overriding properties.
 */
namespace Sytevo.CommonLib.Attributes
{
    [System.AttributeUsage(System.AttributeTargets.Property, Inherited = true)]
    public class SecondaryIdAttribute : System.Attribute
    {
        public SecondaryIdAttribute()
        {
        }
    }
}
