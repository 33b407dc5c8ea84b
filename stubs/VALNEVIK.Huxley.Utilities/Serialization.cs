// Stand-in for VALNEVIK's Huxley utilities: the typed SerializationInfo read that the SDK calls.
using System.Runtime.Serialization;

namespace VALNEVIK.Huxley.Utilities.Serialization
{
    public static class SerializationInfoExtensions
    {
        public static T GetValue<T>(this SerializationInfo info, string name)
        {
            return (T)info.GetValue(name, typeof(T));
        }
    }
}
