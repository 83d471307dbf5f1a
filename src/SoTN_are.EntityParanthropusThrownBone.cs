/*
 * Three per-frame update routines for entities whose record address arrives in A0 and is kept in
 * S0 across calls. Each one saves S0 and RA in a 24-byte stack area, works on the record by byte
 * offset, then restores both and returns. The u16 at +44 selects a stage: zero runs
 * InitializeEntity_are with a per-routine descriptor address, and later stages move or reposition
 * the entity. The hitbox and skull routines copy values from fields at negative offsets from their
 * own record and add per-index offsets from 4-byte table entries above 2149056512. Both destroy
 * themselves once the u16 they watch there is no longer 60.
 */
#pragma warning disable CS8900, IDE0060, IDE0059, CA1822
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_are
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityParanthropusThrownBone(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // Stack: -24
            c.SP -= 24;
            // S0 and RA are saved before any call because the called routines overwrite RA and may
            // use S0; the closing lines restore both.
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            // Bit 0x100 of the u32 at +52 ends the entity at once. A0 still holds the record here,
            // so DestroyEntity_are receives it without a reload.
            c.V0 = ram.ReadU32(c.S0 + 52);
            c.V0 = (uint)(c.V0 & 256);
            if (c.V0 != 0)
            {
                c.RA = 2149378860U;
                DestroyEntity_are(c, m);
            }
            else
            {
                c.V1 = ram.ReadU16(c.S0 + 44);
                // V0 is set to 1 only for the stage comparison below, so stages other than 0 and 1
                // do nothing this frame.
                c.V0 = 1;
                if (c.V1 == 0)
                {
                    c.A0 = 2149056512U;
                    c.A0 = (uint)(c.A0 + 3084);
                    c.RA = 2149378916U;
                    InitializeEntity_are(c, m);
                    // These reads follow InitializeEntity_are, so the byte at +25 and the u16 at
                    // +20 are the values left by initialization.
                    c.V0 = ram.ReadU8(c.S0 + 25);
                    c.V1 = ram.ReadU16(c.S0 + 20);
                    c.V0 = (uint)(c.V0 | 4);
                    ram.WriteU8(c.S0 + 25, (byte)(c.V0));
                    // A zero u16 at +20 gives +8 the value -0x20000, and anything else gives
                    // +0x20000; +12 always starts at -0x60000.
                    if (c.V1 == 0)
                    {
                        c.V0 = 4294836224U;
                    }
                    else
                    {
                        c.V0 = 131072;
                    }
                    ram.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = 4294574080U;
                    ram.WriteU32(c.S0 + 12, c.V0);
                }
                else if (c.V1 == c.V0)
                {
                    c.RA = 2149378972U;
                    MoveEntity_are(c, m);
                    // After moving, the u16 at +30 drops by 256 and +12 grows by 0x4000 each
                    // frame. Starting from -0x60000, +12 reaches zero after 24 frames (24 × 0x4000
                    // = 0x60000).
                    c.V0 = ram.ReadU16(c.S0 + 30);
                    c.V1 = ram.ReadU32(c.S0 + 12);
                    c.V0 = (uint)(c.V0 - 256);
                    c.V1 = (uint)(c.V1 + 16384);
                    ram.WriteU16(c.S0 + 30, (ushort)(c.V0));
                    ram.WriteU32(c.S0 + 12, c.V1);
                }
            }
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityParanthropusBoneHitbox(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // Stack: -24
            c.SP -= 24;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            c.V0 = ram.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512U;
                c.A0 = (uint)(c.A0 + 3072);
                c.RA = 2149379064U;
                InitializeEntity_are(c, m);
            }
            // The byte 102 bytes before this record selects a 4-byte table entry. For example, 5
            // gives offset 20, which reads base+10732/10734 and base+10864/10866.
            c.V1 = ram.ReadU8(c.S0 - 102);
            c.V0 = (uint)(c.V1 < 30 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = (uint)(c.V1 << 2);
            }
            else
            {
                c.V1 = (uint)(c.V1 << 2);
                // The shift is kept but its result is zeroed, so values of 30 and above use entry
                // 0.
                c.V1 = 0;
                c.V1 = (uint)(c.V1 << 2);
            }
            c.At = 2149056512U;
            c.At = (uint)(c.At + c.V1);
            c.V0 = ram.ReadU16(c.At + 10712);
            c.A2 = ram.ReadU16(c.S0 - 168);
            c.A0 = ram.ReadU16(c.S0 - 186);
            ram.WriteU16(c.S0 + 16, (ushort)(c.V0));
            c.At = 2149056512U;
            c.At = (uint)(c.At + c.V1);
            c.V0 = ram.ReadU16(c.At + 10714);
            ram.WriteU16(c.S0 + 18, (ushort)(c.V0));
            c.At = 2149056512U;
            c.At = (uint)(c.At + c.V1);
            c.V0 = ram.ReadU16(c.At + 10844);
            c.A1 = ram.ReadU16(c.S0 - 182);
            // Halved table values are stored as bytes at +70 and +71, so only the low 8 bits of
            // each halved u16 are kept.
            c.V0 = (uint)(c.V0 >> 1);
            ram.WriteU8(c.S0 + 70, (byte)(c.V0));
            c.At = 2149056512U;
            c.At = (uint)(c.At + c.V1);
            c.V0 = ram.ReadU16(c.At + 10846);
            c.V1 = ram.ReadU16(c.S0 - 128);
            // Fields +20, +2, +6 and +60 are refreshed every frame from the u16s at -168, -186,
            // -182 and -128.
            ram.WriteU16(c.S0 + 20, (ushort)(c.A2));
            ram.WriteU16(c.S0 + 2, (ushort)(c.A0));
            ram.WriteU16(c.S0 + 6, (ushort)(c.A1));
            ram.WriteU16(c.S0 + 60, (ushort)(c.V1));
            c.V1 = ram.ReadU16(c.S0 - 150);
            c.V0 = (uint)(c.V0 >> 1);
            ram.WriteU8(c.S0 + 71, (byte)(c.V0));
            c.V0 = 60;
            // When the u16 at -150 differs from 60 the hitbox destroys itself. A0 is reset to S0
            // first because the loads above reused A0.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149379224U;
                DestroyEntity_are(c, m);
            }
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityParanthropusSkull(CpuContext c, IMemory m)
        {
            PSMemory ram = (PSMemory)m;
            // Stack: -24
            c.SP -= 24;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 20, c.RA);
            c.V0 = ram.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512U;
                c.A0 = (uint)(c.A0 + 2748);
                c.RA = 2149379292U;
                InitializeEntity_are(c, m);
                // Fields +64 and +66 are cleared only at stage 0, not on later frames.
                ram.WriteU16(c.S0 + 64, (ushort)(0));
                ram.WriteU16(c.S0 + 66, (ushort)(0));
            }
            // The byte at -290 indexes a 4-byte entry at base+10976, and values of 33 and above
            // fall back to index 0.
            c.A0 = ram.ReadU8(c.S0 - 290);
            c.V0 = (uint)(c.A0 < 33 ? 1 : 0);
            c.A1 = (uint)(c.S0 - 376);
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            c.V0 = ram.ReadU16(c.S0 - 356);
            // A nonzero u16 at -356 subtracts the entry's first u16 from the u16 at -374, while
            // zero adds it. For example, index 2 reads base+10984 for +2 and base+10986 for +6.
            if (c.V0 != 0)
            {
                c.V0 = (uint)(c.A0 & 255);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = ram.ReadU16(c.S0 - 374);
                c.At = 2149056512U;
                c.At = (uint)(c.At + c.V0);
                c.V0 = ram.ReadU16(c.At + 10976);
                c.V1 = (uint)(c.V1 - c.V0);
            }
            else
            {
                c.V0 = (uint)(c.A0 & 255);
                c.V0 = (uint)(c.V0 << 2);
                c.V1 = ram.ReadU16(c.S0 - 374);
                c.At = 2149056512U;
                c.At = (uint)(c.At + c.V0);
                c.V0 = ram.ReadU16(c.At + 10976);
                c.V1 = (uint)(c.V1 + c.V0);
            }
            ram.WriteU16(c.S0 + 2, (ushort)(c.V1));
            c.V0 = (uint)(c.A0 & 255);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = ram.ReadU16(c.S0 - 370);
            c.At = 2149056512U;
            c.At = (uint)(c.At + c.V0);
            c.V0 = ram.ReadU16(c.At + 10978);
            c.V1 = (uint)(c.V1 + c.V0);
            ram.WriteU16(c.S0 + 6, (ushort)(c.V1));
            // A1 holds S0-376, so this reads the u16 at S0-332. Only when it is below 7 is
            // GetPlayerCollisionWith_are called with A1=8, A2=10, A3=4, and its result then
            // replaces A0; otherwise A0 stays 0.
            c.V0 = ram.ReadU16(c.A1 + 44);
            c.V0 = (uint)(c.V0 < 7 ? 1 : 0);
            c.A0 = 0;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.A1 = 8;
                c.A2 = 10;
                c.A3 = 4;
                c.RA = 2149379476U;
                GetPlayerCollisionWith_are(c, m);
                c.A0 = c.V0;
            }
            c.V0 = (uint)(c.A0 & 255);
            c.V1 = 131072;
            // On each frame where that result's low byte is nonzero, 0x20000 is added to the u32
            // at 2147942400+13276.
            if (c.V0 != 0)
            {
                c.V0 = 2147942400U;
                c.V0 = ram.ReadU32(c.V0 + 13276);
                c.V0 = (uint)(c.V0 + c.V1);
                c.At = 2147942400U;
                ram.WriteU32(c.At + 13276, c.V0);
            }
            c.V1 = ram.ReadU16(c.S0 - 338);
            c.V0 = 60;
            // As in the hitbox, the skull removes itself once the u16 at -338 is no longer 60.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149379540U;
                DestroyEntity_are(c, m);
            }
            c.RA = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP += 24;
            return;
        }
    }
}
#pragma warning restore CS8900, IDE0060, IDE0059, CA1822
