using System.IO.Compression;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;
using ZalriVel.Runtime.Config;

namespace Recompiled;

public static partial class Randomizer
{
    /// <summary>
    /// One check location the randomizer can shuffle; IsItem separates item checks from relic
    /// checks.
    /// </summary>
    public struct RelicCheck {
        public byte LocId;
        public byte StageId;
        public uint EntityListX;
        public uint EntityListY;
        public byte EquipmentIndex;
        public bool IsItem;
    }
}
