using System;

namespace LanlaNo.Version
{
    /// <summary>
    /// Explicit values, with eNone at -1 so a zero default is still a real product.
    /// </summary>
    public enum TargetProduct : int
    {
        /// <summary>
        /// invalid. Missing initialization or invalid check are expected
        /// </summary>
        eNone = -1,
        /// <summary>
        /// LanlaNo or one of its ancestors
        /// </summary>
        eApp = 0,
        /// <summary>
        /// Each base edition is followed by its Edu and Trl variants, in that order.
        /// </summary>
        eAppEdu = 1,
        eAppTrl = 2,
        eAlvaTor = 3,
        eAlvaTorEdu = 4,
        eAlvaTorTrl = 5,
        /// <summary>
        /// distorted AlvaTor Views Viewer
        /// </summary>
        eAlvaTorV = 6,
    }
}
