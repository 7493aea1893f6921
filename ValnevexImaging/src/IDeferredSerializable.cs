/*
 * Adds two methods to ISerializable that finish writing to, or reading from, a stream with a
 * DeferredFormatter.
 */
using System.IO;
using System.Runtime.Serialization;

namespace Valnevex.Imaging
{
    public interface IDeferredSerializable : ISerializable
    {
        void FinishSerialization(Stream output, DeferredFormatter context);
        void FinishDeserialization(Stream input, DeferredFormatter context);
    }
}
