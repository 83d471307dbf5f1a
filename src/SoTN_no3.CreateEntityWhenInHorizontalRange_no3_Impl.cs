using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    /// <summary>
    /// Routines this stage calls that no file of it holds. Their twins in other stages call each stage's own
    /// entity-making routine, so they are written here with this stage's.
    /// </summary>
    public static partial class SoTN_no3
    {
        /// <summary>
        /// A0 = a layout entry (+0 x, +4 flags, +6 slot). The spawn window runs from camera x - 64, clamped to 0
        /// when negative as a 16-bit value, to camera x + 320, inclusive at both ends. The top three bits of +4
        /// choose the mode: 0 spawns only into an empty slot (id at +38 zero), 0xA000 always spawns, any other
        /// value spawns nothing. The slot is byte +6 times 188 past the entity array at 2147942400 + 25304; the
        /// entity is made by this stage's CreateEntityFromLayout.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_no3_Impl(CpuContext c, IMemory m)
        {
            var mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12430u);
            c.A1 = c.A0;
            mem.WriteU32(c.SP + 16u, c.RA);
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.A2 = c.V1 + 320u;
            if ((int)c.V0 < 0) c.A0 = 0u;
            c.V1 = (uint)(short)mem.ReadU16(c.A1);
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < (int)c.V0 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A2 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.A1 + 4u);
                    c.V1 = c.V0 & 57344u;
                    c.V0 = 32768u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            if (c.V1 == 0u)
                            {
                                c.V1 = mem.ReadU8(c.A1 + 6u);
                                c.V0 = (((c.V1 << 1) + c.V1) << 4) - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = 2147942400u + 25304u;
                                c.A0 = c.V0 + c.V1;
                                c.V0 = mem.ReadU16(c.A0 + 38u);
                                if (c.V0 == 0u) CreateEntityFromLayout_no3(c, m);
                            }
                        }
                        else
                        {
                            c.V0 = 40960u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = mem.ReadU8(c.A1 + 6u);
                                c.A0 = (((c.V0 << 1) + c.V0) << 4) - c.V0;
                                c.A0 = c.A0 << 2;
                                c.V0 = 2147942400u + 25304u;
                                c.A0 = c.A0 + c.V0;
                                CreateEntityFromLayout_no3(c, m);
                            }
                        }
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
