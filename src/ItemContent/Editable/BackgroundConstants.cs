/*
 * Holds a single compile-time byte limit, 16, for backgrounds.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace OBRETIX.ItemContent.Editable
{
    internal struct BackgroundConstants
    {
        public const byte Max = 16;
    }
}
