/*
 * Per-entity routines that read and change guest memory through PSMemory and the register fields
 * of a CpuContext, with the entity address arriving in A0. EntityExplosion_rbo0 and
 * EntityEquipItemDrop_rbo0 keep that address in S0 across their calls and choose their work from
 * the halfword at entity offset +44. EntityExplosion_rbo0 runs a one-time setup when it is zero
 * and animates afterwards, while EntityEquipItemDrop_rbo0 runs one of six handlers through a jump
 * table indexed by it. EntityEquipItemDrop_rbo0 claims a slot in a 32-entry halfword table and a
 * record in a 52-byte-stride array, storing the record index at +100. BlinkItem_rbo0 and later
 * handlers find that same record again through +100. Counters at +124 and +128 carry over between
 * calls, so each handler depends on state left by earlier ones.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rbo0
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_rbo0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Reserves a 24-byte stack frame and saves S0 and RA, which are restored at L13; S0
            // then carries the entity address because A0 is reused as a call argument.
            c.SP = c.SP - 24u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 20u, c.RA);
            // A zero halfword at +44 sends control to the one-time setup at L0; any other value
            // takes the animation path below.
            c.V0 = ps.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) goto L0;
            // Adds the 32-bit word at +12 to the word at +4 on each call; setup fills +12 from a
            // table, so +4 moves by a fixed step per call.
            c.V0 = ps.ReadU32(c.S0 + 4u);
            c.A0 = ps.ReadU32(c.S0 + 12u);
            c.V1 = ps.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + c.A0;
            // The low-nibble index that setup leaves at +48, times 4, selects a word from the
            // table at 2149056512 + 5904, which is passed with the entity to AnimateEntity_rbo0.
            c.V1 = c.V1 << 2;
            ps.WriteU32(c.S0 + 4u, c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A0 = ps.ReadU32(c.At + 5904u);
            c.A1 = c.S0;
            c.RA = 2149185512u;
            AnimateEntity_rbo0(c, m);
            // A zero result in V0 from AnimateEntity_rbo0 destroys the entity; a nonzero result
            // keeps it.
            if (c.V0 != 0u) goto L13;
            c.A0 = c.S0;
            c.RA = 2149185528u;
            DestroyEntity_rbo0(c, m);
            goto L13;
        L0:
            c.A0 = 2149056512u;
            // InitializeEntity_rbo0 receives the address 2149056512 + 1088 in A0, with the entity
            // still held in S0.
            c.A0 = c.A0 + 1088u;
            c.RA = 2149185344u;
            InitializeEntity_rbo0(c, m);
            c.V0 = 2u;
            ps.WriteU16(c.S0 + 84u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            ps.WriteU16(c.S0 + 80u, (ushort)(0u));
            ps.WriteU16(c.S0 + 82u, (ushort)(0u));
            // If any of bits 4–7 of +48 is set, 33173 goes to +22 and byte +24 ends as 16, because
            // the 48 written first is overwritten; otherwise +24 gets 48.
            c.V0 = c.V0 & 240u;
            if (c.V0 == 0u) goto L1;
            ps.WriteU8(c.S0 + 24u, (byte)(c.V1));
            c.V0 = 33173u;
            ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            c.V0 = 16u;
            ps.WriteU8(c.S0 + 24u, (byte)(c.V0));
            goto L2;
        L1:
            ps.WriteU8(c.S0 + 24u, (byte)(c.V1));
        L2:
            c.V0 = ps.ReadU16(c.S0 + 48u);
            // Bits 8–15 of +48, when nonzero, are shifted down and stored at +36; e.g. +48 =
            // 0x0213 stores 2 there and, with bit 4 set, takes the 16 branch above.
            c.V0 = c.V0 & 65280u;
            if (c.V0 == 0u) goto L3;
            c.V0 = c.V0 >> 8;
            ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        L3:
            c.V0 = ps.ReadU16(c.S0 + 48u);
            // Only the low four bits of +48 are kept, giving an index 0–15; e.g. 0x0213 becomes 3,
            // which picks byte offset 12 of the table at 2149056512 + 5732 for +12 and later
            // offset 12 of the +5904 table on the animation path.
            c.V0 = c.V0 & 15u;
            ps.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 5732u);
            ps.WriteU32(c.S0 + 12u, c.V0);
        L13:
            c.RA = ps.ReadU32(c.SP + 20u);
            c.S0 = ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_rbo0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Forms the halfword at +2 minus and plus 7; e.g. 100 gives 93 and 107.
            c.A2 = ps.ReadU16(c.A0 + 2u);
            c.V1 = ps.ReadU32(c.A0 + 100u);
            c.A3 = c.A2 - 7u;
            c.A2 = c.A2 + 7u;
            // Multiplies the index at +100 by 52 through shifts: 2v+v = 3v, times 4 = 12v, plus v
            // = 13v, times 4 = 52v; index 3 therefore lands 156 bytes past 2148007936 + 28652.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T0 = c.V0 + c.V1;
            // With x from +2 and y from +6, the halfword pairs at +8/+10, +20/+22, +32/+34 and
            // +44/+46 receive (x−7, y−7), (x+7, y−7), (x−7, y+7) and (x+7, y+7).
            ps.WriteU16(c.T0 + 32u, (ushort)(c.A3));
            ps.WriteU16(c.T0 + 8u, (ushort)(c.A3));
            ps.WriteU16(c.T0 + 44u, (ushort)(c.A2));
            ps.WriteU16(c.T0 + 20u, (ushort)(c.A2));
            c.V0 = ps.ReadU16(c.A0 + 6u);
            // Bit 1 of the caller's A1 picks 255 when set and 128 when clear; e.g. A1 = 6 gives
            // 255 and A1 = 4 gives 128.
            c.A1 = c.A1 & 2u;
            c.V1 = c.V0 - 7u;
            c.V0 = c.V0 + 7u;
            ps.WriteU16(c.T0 + 22u, (ushort)(c.V1));
            ps.WriteU16(c.T0 + 10u, (ushort)(c.V1));
            ps.WriteU16(c.T0 + 46u, (ushort)(c.V0));
            if (c.A1 == 0u) goto L2;
            ps.WriteU16(c.T0 + 34u, (ushort)(c.V0));
            c.V0 = 255u;
            goto L3;
        L2:
            ps.WriteU16(c.T0 + 34u, (ushort)(c.V0));
            c.V0 = 128u;
        L3:
            ps.WriteU8(c.T0 + 42u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 30u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 18u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 6u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 41u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 29u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 17u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 5u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 40u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 28u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 16u, (byte)(c.V0));
            ps.WriteU8(c.T0 + 4u, (byte)(c.V0));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_rbo0(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // Opens a 96-byte frame that saves S0–S5 and RA, restored at L29; S0 holds the entity,
            // and SP+16 is the result buffer for calls through the pointer at 2147745792 − 14404.
            c.SP = c.SP - 96u;
            ps.WriteU32(c.SP + 64u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 88u, c.RA);
            ps.WriteU32(c.SP + 84u, c.S5);
            ps.WriteU32(c.SP + 80u, c.S4);
            ps.WriteU32(c.SP + 76u, c.S3);
            ps.WriteU32(c.SP + 72u, c.S2);
            ps.WriteU32(c.SP + 68u, c.S1);
            c.V1 = ps.ReadU16(c.S0 + 48u);
            c.V0 = ps.ReadU16(c.S0 + 44u);
            // The unsigned compare (+44 − 2) < 3 is true only for +44 values 2, 3 and 4; when byte
            // +72 is also nonzero, +44 is forced to 5.
            c.V0 = c.V0 - 2u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            // S2 keeps bits 0–14 of +48 as an index; bit 15 is tested separately by the handler at
            // L17.
            c.S2 = c.V1 & 32767u;
            if (c.V0 == 0u) goto L2;
            c.V0 = ps.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) goto L1;
            c.V0 = 5u;
            ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L2;
        L1:
            c.V0 = 5u;
        L2:
            c.V1 = ps.ReadU16(c.S0 + 44u);
            // A +44 value of 6 or more skips every handler and goes to the shared tail at L27.
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            if (c.V0 != 0u) goto L3;
            c.V0 = c.V1 << 2;
            goto L27;
        L3:
            c.V0 = c.V1 << 2;
            c.At = 2149122048u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 14144u);
            switch (c.V0)
            {
                case 2149185840u: goto L4;
                case 2149185928u: goto L6;
                case 2149186480u: goto L12;
                case 2149186708u: goto L17;
                case 2149186816u: goto L20;
                case 2149186928u: goto L22;
                default: goto Default_jr_loop;
            }
        Default_jr_loop:
            Dispatcher.Call(c, m, c.V0);
            return;
        L4:
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 13920u);
            c.A0 = 0u;
            if (c.V0 == 0u) goto L5;
            c.V0 = 2149187584u;
            c.V0 = c.V0 - 4452u;
            ps.WriteU32(c.S0 + 40u, (uint)(c.V0));
            c.V0 = 3u;
            ps.WriteU16(c.S0 + 48u, (ushort)(0u));
            ps.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.RA = 2149185888u;
            SetStep_rbo0(c, m);
            c.A0 = c.S0;
            c.RA = 2149185896u;
            EntityPrizeDrop_rbo0(c, m);
            goto L29;
        L5:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1076u;
            c.RA = 2149185920u;
            InitializeEntity_rbo0(c, m);
            ps.WriteU16(c.S0 + 124u, (ushort)(0u));
            goto L27;
        L6:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)((int)(short)ps.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((int)(short)ps.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 2149185960u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            c.S1 = 0u;
            if (c.V0 != 0u) goto L26;
            c.S5 = 2149187584u;
            c.S5 = c.S5 + 29852u;
            // Scans the 32-entry halfword table at 2149187584 + 29852 for the first zero entry;
            // (S1 << 16) >> 15 is the sign-extended byte offset 2·S1.
            c.V0 = c.S1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = ps.ReadU16(c.V0);
                if (c.V0 == 0u) break;
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0u) break;
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            // Reaching 32 means every entry was nonzero, so the entity is destroyed at L8.
            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
            if (c.V0 == 0u) goto L8;
            // A nonzero halfword n at +148 sets bit (n−1) & 7 of byte (n−1) >> 3 in the byte array
            // at 2147745792 − 16484; e.g. n = 10 sets mask 2 in byte 1.
            c.V0 = (uint)((int)(short)ps.ReadU16(c.S0 + 148u));
            if (c.V0 == 0u) goto L7;
            c.A0 = c.V0;
            c.A0 = c.A0 - 1u;
            c.A1 = c.A0 << 16;
            c.A1 = (uint)((int)c.A1 >> 19);
            c.A0 = c.A0 & 7u;
            c.V0 = 1u;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            c.V1 = ps.ReadU8(c.At - 16484u);
            c.V0 = c.V0 << (int)(c.A0 & 31u);
            c.V1 = c.V1 | c.V0;
            c.At = 2147745792u;
            c.At = c.At + c.A1;
            ps.WriteU8(c.At - 16484u, (byte)(c.V1));
        L7:
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14408u);
            c.A1 = 1u;
            c.RA = 2149186152u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            c.V1 = 8388608u;
            if (c.S3 != c.V0) goto L9;
        L8:
            c.A0 = c.S0;
            c.RA = 2149186180u;
            DestroyEntity_rbo0(c, m);
            goto L29;
        L9:
            c.V0 = ps.ReadU32(c.S0 + 52u);
            ps.WriteU32(c.S0 + 100u, c.S3);
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            ps.WriteU16(c.V0, (ushort)(c.V1));
            c.V1 = c.S2 & 65535u;
            // Indices below 169 read halfwords +44/+46 of a 52-byte entry in the table whose
            // pointer is at 2147745792 − 14288; larger ones subtract 169 and read +24/+26 of a
            // 32-byte entry from the pointer at −14284, e.g. 170 gives offset 32.
            c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
            ps.WriteU16(c.S0 + 140u, (ushort)(c.S1));
            if (c.V0 == 0u) goto L10;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = ps.ReadU16(c.V0 + 44u);
            c.A1 = ps.ReadU16(c.V0 + 46u);
            goto L11;
        L10:
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = ps.ReadU16(c.V0 + 24u);
            c.A1 = ps.ReadU16(c.V0 + 26u);
        L11:
            c.V0 = 2147745792u;
            // These two halfwords and the slot index S4 go to the pointer at 2147745792 − 14292.
            c.V0 = ps.ReadU32(c.V0 - 14292u);
            c.A2 = c.S4;
            c.RA = 2149186336u;
            Dispatcher.Call(c, m, c.V0);
            // S3·52 locates the same record array that BlinkItem_rbo0 uses.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // Slot bits 0–2 times 16 and bits 3–4 times 2 give the byte values; slot 9 yields 17
            // and 31 from the low bits and 145 and 159 from the high bits.
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            ps.WriteU16(c.A3 + 26u, (ushort)(c.V0));
            // The record's halfword +26 gets 26, +14 gets slot + 464, +38 gets 128 and +50 gets 6.
            c.V0 = c.S1 + 464u;
            ps.WriteU8(c.A3 + 49u, (byte)(c.V1));
            ps.WriteU8(c.A3 + 37u, (byte)(c.V1));
            c.V1 = 128u;
            ps.WriteU16(c.A3 + 14u, (ushort)(c.V0));
            c.V0 = 6u;
            ps.WriteU8(c.A3 + 36u, (byte)(c.A1));
            ps.WriteU8(c.A3 + 12u, (byte)(c.A1));
            ps.WriteU8(c.A3 + 48u, (byte)(c.A0));
            ps.WriteU8(c.A3 + 24u, (byte)(c.A0));
            ps.WriteU8(c.A3 + 25u, (byte)(c.A2));
            ps.WriteU8(c.A3 + 13u, (byte)(c.A2));
            ps.WriteU16(c.A3 + 38u, (ushort)(c.V1));
            ps.WriteU16(c.A3 + 50u, (ushort)(c.V0));
            c.V0 = ps.ReadU16(c.S0 + 44u);
            // +124 starts at 128 for the countdown in the L27 tail, and +44 advances by one at
            // L18.
            ps.WriteU16(c.S0 + 124u, (ushort)(c.V1));
            goto L18;
        L12:
            c.V0 = ps.ReadU32(c.S0 + 12u);
            c.A2 = c.SP + 16u;
            if ((int)c.V0 >= 0) goto L13;
            c.A3 = 0u;
            c.A0 = (uint)((int)(short)ps.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((int)(short)ps.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 - 7u;
            c.RA = 2149186528u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0u) goto L13;
            ps.WriteU32(c.S0 + 12u, 0u);
        L13:
            c.RA = 2149186560u;
            // After MoveEntity_rbo0, a hit from the probe at y + 7 while +12 is positive clears +8
            // and +12, sets byte +128 to 240, adds the halfword at SP+40 to +6 and advances +44;
            // otherwise FallEntity_rbo0 runs.
            MoveEntity_rbo0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)((int)(short)ps.ReadU16(c.S0 + 2u));
            c.A1 = (uint)((int)(short)ps.ReadU16(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 2149186596u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 == 0u) goto L15;
            c.V0 = ps.ReadU32(c.S0 + 12u);
            if ((int)c.V0 <= 0) goto L14;
            c.V0 = 240u;
            ps.WriteU32(c.S0 + 8u, (uint)(0u));
            ps.WriteU32(c.S0 + 12u, (uint)(0u));
            c.A0 = ps.ReadU16(c.SP + 40u);
            c.V1 = ps.ReadU16(c.S0 + 44u);
            ps.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = ps.ReadU16(c.S0 + 6u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 + c.A0;
            ps.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            ps.WriteU16(c.S0 + 44u, (ushort)(c.V1));
            goto L16;
        L14:
            c.V0 = 240u;
        L15:
            c.RA = 2149186684u;
            FallEntity_rbo0(c, m);
        L16:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5720u;
            c.A1 = 2u;
            c.RA = 2149186700u;
            CheckFieldCollision_rbo0(c, m);
            goto L27;
        L17:
            c.A0 = 1u;
            c.RA = 2149186716u;
            Dispatcher.Call(c, m, 2149181872u);
            // With bit 15 of +48 set, the entity's slot entry at +140 is rewritten to 16 and no
            // countdown happens.
            c.V0 = ps.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768u;
            c.V1 = 16u;
            if (c.V0 != 0u) goto L19;
            // Otherwise byte +128 counts down; on reaching zero it reloads 80 and +44 advances, so
            // a start value of 240 takes 240 calls.
            c.V0 = ps.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            ps.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = c.V0 & 255u;
            c.V1 = 80u;
            if (c.V0 != 0u) goto L27;
            c.V0 = ps.ReadU16(c.S0 + 44u);
            ps.WriteU8(c.S0 + 128u, (byte)(c.V1));
        L18:
            c.V0 = c.V0 + 1u;
            ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L27;
        L19:
            c.V0 = (uint)((int)(short)ps.ReadU16(c.S0 + 140u));
            c.V0 = c.V0 << 1;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            ps.WriteU16(c.At + 29852u, (ushort)(c.V1));
            goto L27;
        L20:
            c.A0 = 1u;
            c.RA = 2149186824u;
            Dispatcher.Call(c, m, 2149181872u);
            // Adding 255 decrements byte +128 modulo 256, and zero destroys the entity; otherwise
            // bit 1 of the count sets halfword +50 of the record at +100 to 8 or 2, so counts 79
            // and 78 give 8 while 77 and 76 give 2.
            c.V0 = ps.ReadU8(c.S0 + 128u);
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            ps.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) goto L26;
            c.V1 = ps.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0u) goto L21;
            c.V0 = 8u;
            ps.WriteU16(c.A3 + 50u, (ushort)(c.V0));
            goto L27;
        L21:
            c.V0 = 2u;
            ps.WriteU16(c.A3 + 50u, (ushort)(c.V0));
            goto L27;
        L22:
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29712u;
            c.V0 = ps.ReadU32(c.S1);
            if (c.V0 == 0u) goto L23;
            c.A0 = 2148073472u;
            c.A0 = ps.ReadU32(c.A0 + 29716u);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14412u);
            c.RA = 2149186980u;
            Dispatcher.Call(c, m, c.V0);
            ps.WriteU32(c.S1, 0u);
        L23:
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14372u);
            c.A0 = 1660u;
            c.RA = 2149187004u;
            Dispatcher.Call(c, m, c.V0);
            // Uses the same split at 169 as above, but keeps the record's first word in S1 and
            // passes 0 or 2 in A1 to the pointer at 2147745792 − 14260; S1 then goes to
            // BottomCornerText_rbo0 and the entity is destroyed.
            c.A0 = c.S2 & 65535u;
            c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
            if (c.V0 == 0u) goto L24;
            c.V0 = c.A0 << 1;
            c.A1 = 0u;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14288u);
            c.V0 = c.V0 << 2;
            goto L25;
        L24:
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14284u);
            c.V0 = c.A0 << 5;
        L25:
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = ps.ReadU32(c.V1 - 14260u);
            c.S1 = ps.ReadU32(c.V0);
            c.RA = 2149187100u;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 2149187112u;
            BottomCornerText_rbo0(c, m);
        L26:
            c.A0 = c.S0;
            c.RA = 2149187120u;
            DestroyEntity_rbo0(c, m);
        L27:
            c.V0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
            if (c.V0 != 0u) goto L29;
            c.V0 = ps.ReadU16(c.S0 + 124u);
            if (c.V0 == 0u) goto L28;
            c.V0 = ps.ReadU16(c.S0 + 124u);
            c.V0 = c.V0 - 1u;
            ps.WriteU16(c.S0 + 124u, (ushort)(c.V0));
        L28:
            c.A1 = ps.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 2149187184u;
            Dispatcher.Call(c, m, 2149185548u);
        L29:
            c.RA = ps.ReadU32(c.SP + 88u);
            c.S5 = ps.ReadU32(c.SP + 84u);
            c.S4 = ps.ReadU32(c.SP + 80u);
            c.S3 = ps.ReadU32(c.SP + 76u);
            c.S2 = ps.ReadU32(c.SP + 72u);
            c.S1 = ps.ReadU32(c.SP + 68u);
            c.S0 = ps.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
    }
}
