/*
 * The context that IDeferredSerializable's FinishSerialization and FinishDeserialization are
 * handed.
 */
namespace Valnevex.Imaging
{
    public class DeferredFormatter
    {
    }
}
