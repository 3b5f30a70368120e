/*
 * Holds a single compile-time byte limit, 16, for headers.
 */
using UnityEngine;
using System.Xml.Serialization;

namespace OBRETIX.ItemContent.Editable
{
    internal struct HeaderConstants
    {
        public const byte Max = 16;
    }
}
