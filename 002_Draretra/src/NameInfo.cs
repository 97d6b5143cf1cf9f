/*
 * Pairs a one-byte length with a name string; nothing ties Length to Name.Length.
 */
namespace Draretra
{
    struct NameInfo
    {
        public byte Length;
        public string Name;
    }
}
