/*
 * Parses a string into a MongoDB ObjectId, returning a default-constructed ObjectId instead of
 * throwing when parsing fails.
 */
using MongoDB.Bson;

namespace Sytevo.CommonLib.Extentions
{
    public static class ObjectIdExtentions
    {

        public static ObjectId ToObjectId(this string id)
        {
            try
            {
                return ObjectId.Parse(id);
            }
            catch
            {
                return new ObjectId();
            }

        }

    }
}
