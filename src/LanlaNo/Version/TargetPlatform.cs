/*
 * Byte-backed platform codes; zero, eNone, is also every field's default value.
 */
namespace LanlaNo.Version
{
    public enum TargetPlatform : byte
    {
        eNone = 0,
        eAutoCAD = 1,
        eBricsCAD = 2,
        eOem = 3,
        eAllPlatforms = 4,
    }
}
