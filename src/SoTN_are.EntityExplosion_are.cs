/*
 * Three routines act on a per-object record whose address comes in A0. Arguments and results pass
 * through CpuContext registers, and IMemory serves as a byte-addressed store. EntityExplosion_are
 * runs setup once while the halfword at +44 is zero; after that it adds a velocity word to a
 * position, animates, and destroys the record when animation returns zero. BlinkItem_are writes
 * corner coordinates and one shade into a 52-byte record chosen by the word at +100.
 * EntityEquipItemDrop_are is a step machine that claims a free slot and a 52-byte record, drops
 * and lands, counts down, blinks, and finally destroys itself; the blinking and slot writes go to
 * the record and slot it claimed.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// Keeps the record pointer from A0 in S0 across every call. S0 and RA are saved in a
        /// 24-byte stack frame because the callees may overwrite them, and the epilogue reloads
        /// both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_are(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException unless the caller passes a PSMemory.
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            // A zero halfword at +44 selects the one-time setup branch. Any nonzero value selects
            // the per-call update branch.
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                // A0 is built as base plus offset in two steps. The same base is used below for
                // the 4-byte tables at +6220 and +6392.
                c.A0 = 2149056512; c.A0 = c.A0 + 2724;
                // RA holds the return address before each call, so a callee that saves and
                // restores RA sees the value it expects.
                c.RA = 2149309872;
                InitializeEntity_are(c, m);
                c.V0 = 2;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                // Bits 4-7 of the parameter at +48 decide the +22/+24 writes. Example: 0x0125 has
                // bits 4-7 equal to 2, so +22 becomes 33173 and +24 becomes 16; 0x0105 leaves +22
                // alone and sets +24 to 48.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = 48;
                mem.WriteU16(c.S0 + 80, 0);
                mem.WriteU16(c.S0 + 82, 0);
                c.V0 = (c.V0 & 240);
                if (c.V0 == 0)
                {
                    mem.WriteU8(c.S0 + 24, (byte)c.V1);
                }
                else
                {
                    // Byte +24 is written with 48 and then overwritten with 16, so 16 is its final
                    // value on this path.
                    mem.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.V0 = 33173;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 16;
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 = (c.V0 & 65280);
                if (c.V0 == 0)
                {
                    // With bits 8-15 clear, the shift has no effect and +36 keeps its previous
                    // value.
                    c.V0 = (c.V0 >> 8);
                }
                else
                {
                    // Bits 8-15 go to +36. Example: 0x0125 stores 1.
                    c.V0 = (c.V0 >> 8);
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                // Only the low four bits of +48 are kept, so from here on it is an index from 0 to
                // 15 into 4-byte tables.
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 = (c.V0 & 15);
                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48);
                // Index times 4 is the table offset. Example: index 5 reads base+6220+20, and the
                // update branch later reads base+6392+20.
                c.V0 = (c.V0 << 2);
                c.At = 2149056512; c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 6220);
                // The word stored at +12 is added to +4 on every later call, so it acts as a
                // per-call step.
                mem.WriteU32(c.S0 + 12, c.V0);
            }
            else {
                // The add is unsigned and wraps on overflow. The table entry at base+6392 is
                // picked with the same 0-15 index as in setup.
                c.V0 = mem.ReadU32(c.S0 + 4);
                c.A0 = mem.ReadU32(c.S0 + 12);
                c.V1 = mem.ReadU16(c.S0 + 48);
                c.V0 = (c.V0 + c.A0);
                c.V1 = (c.V1 << 2);
                mem.WriteU32(c.S0 + 4, c.V0);
                c.At = 2149056512; c.At = c.At + c.V1;
                c.A0 = mem.ReadU32(c.At + 6392);
                c.A1 = c.S0;
                c.RA = 2149310040;
                AnimateEntity_are(c, m);
                // A zero result from AnimateEntity_are destroys the record; any nonzero result
                // keeps it alive for the next call.
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149310056;
                    DestroyEntity_are(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// A0 is a record; only bit 1 of A1 is used. The record's x (+2) and y (+6) give a square
        /// of half-width 7, and its corners go into a 52-byte entry indexed by the word at +100.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_are(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A2 = mem.ReadU16(c.A0 + 2);
            c.V1 = mem.ReadU32(c.A0 + 100);
            c.A3 = c.A2 - 7;
            c.A2 = c.A2 + 7;
            // ((i*3)<<2)+i is 13i, and shifting left by 2 gives 52i. Example: i = 2 gives offset
            // 104 from the fixed base.
            c.V0 = (c.V1 << 1);
            c.V0 = c.V0 + c.V1;
            c.V0 = (c.V0 << 2);
            c.V0 = c.V0 + c.V1;
            c.V0 = (c.V0 << 2);
            c.V1 = 2148007936; c.V1 = c.V1 + 28652;
            c.T0 = c.V0 + c.V1;
            // Corners are (+8,+10)=(x-7,y-7), (+20,+22)=(x+7,y-7), (+32,+34)=(x-7,y+7) and
            // (+44,+46)=(x+7,y+7). Example: x = 100 gives 93 and 107. Stores are truncated to 16
            // bits, so x < 7 wraps.
            mem.WriteU16(c.T0 + 32, (ushort)c.A3);
            mem.WriteU16(c.T0 + 8, (ushort)c.A3);
            mem.WriteU16(c.T0 + 44, (ushort)c.A2);
            mem.WriteU16(c.T0 + 20, (ushort)c.A2);
            c.V0 = mem.ReadU16(c.A0 + 6);
            // Bit 1 of A1 set gives 255; clear gives 128.
            c.A1 = (c.A1 & 2);
            c.V1 = c.V0 - 7;
            c.V0 = c.V0 + 7;
            mem.WriteU16(c.T0 + 22, (ushort)c.V1);
            mem.WriteU16(c.T0 + 10, (ushort)c.V1);
            mem.WriteU16(c.T0 + 46, (ushort)c.V0);
            if (c.A1 == 0)
            {
                // Both branches write +34; they differ only in the shade chosen.
                mem.WriteU16(c.T0 + 34, (ushort)c.V0);
            }
            else {
                mem.WriteU16(c.T0 + 34, (ushort)c.V0);
                c.V0 = 255;
                goto L0;
            }
            c.V0 = 128;
            L0:
            mem.WriteU8(c.T0 + 42, (byte)c.V0);
            mem.WriteU8(c.T0 + 30, (byte)c.V0);
            mem.WriteU8(c.T0 + 18, (byte)c.V0);
            mem.WriteU8(c.T0 + 6, (byte)c.V0);
            mem.WriteU8(c.T0 + 41, (byte)c.V0);
            mem.WriteU8(c.T0 + 29, (byte)c.V0);
            mem.WriteU8(c.T0 + 17, (byte)c.V0);
            mem.WriteU8(c.T0 + 5, (byte)c.V0);
            mem.WriteU8(c.T0 + 40, (byte)c.V0);
            mem.WriteU8(c.T0 + 28, (byte)c.V0);
            mem.WriteU8(c.T0 + 16, (byte)c.V0);
            mem.WriteU8(c.T0 + 4, (byte)c.V0);
        }

        /// <summary>
        /// Runs one step for the record in A0. S0-S5 and RA are saved in a 96-byte frame, and SP+16
        /// receives the result block of each collision query.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_are(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 96;
            mem.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 88, c.RA);
            mem.WriteU32(c.SP + 84, c.S5);
            mem.WriteU32(c.SP + 80, c.S4);
            mem.WriteU32(c.SP + 76, c.S3);
            mem.WriteU32(c.SP + 72, c.S2);
            mem.WriteU32(c.SP + 68, c.S1);
            c.V1 = mem.ReadU16(c.S0 + 48);
            c.V0 = mem.ReadU16(c.S0 + 44);
            // The subtraction is unsigned, so only steps 2, 3 and 4 give values below 3. Steps 0
            // and 1 wrap to huge numbers.
            c.V0 = c.V0 - 2;
            if (c.V0 < 3)
            {
                c.V0 = 1;
            }
            else {
                c.V0 = 0;
            }
            if (c.V0 == 0)
            {
                // S2 keeps bits 0-14 of +48 as an id for the table lookups below. Bit 15 is tested
                // separately in one handler.
                c.S2 = (c.V1 & 32767);
            }
            else {
                c.S2 = (c.V1 & 32767);
                c.V0 = mem.ReadU8(c.S0 + 72);
                if (c.V0 == 0)
                {
                    c.V0 = 5;
                }
                else {
                    // When the step is 2-4 and byte +72 is nonzero, the step is forced to 5 before
                    // dispatch.
                    c.V0 = 5;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
            }
            c.V1 = mem.ReadU16(c.S0 + 44);
            // Steps 6 and above skip the handlers and go straight to the shared tail at L14.
            c.V0 = (c.V1 < 6) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                // The handler address is read from a 4-byte table indexed by step. Known addresses
                // jump to local labels; any other address is called through Dispatcher.Call, and
                // the method returns right after.
                c.At = 2149253120; c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 21408);
                switch(c.V0) {
                    case 2149310368: goto L0;
                    case 2149310456: goto L1;
                    case 2149311008: goto L5;
                    case 2149311236: goto L7;
                    case 2149311344: goto L10;
                    case 2149311456: goto L11;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
                // If this global word is nonzero, the record is turned into another kind: +40, +48
                // and +38 are rewritten, SetStep_are runs with A0 = 0, and EntityPrizeDrop_are
                // takes over. The method then leaves without running the tail.
                L0:
                c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 13920);
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                }
                else {
                    c.A0 = 0;
                    c.V0 = 2149318656; c.V0 = c.V0 - 10996;
                    mem.WriteU32(c.S0 + 40, c.V0);
                    c.V0 = 3;
                    mem.WriteU16(c.S0 + 48, (ushort)0);
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.RA = 2149310416;
                    SetStep_are(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149310424;
                    EntityPrizeDrop_are(c, m);
                    goto L15;
                }
                // Otherwise the record is initialized from a descriptor and +124 is cleared before
                // the tail.
                c.A0 = 2149056512; c.A0 = c.A0 + 2712;
                c.RA = 2149310448;
                InitializeEntity_are(c, m);
                mem.WriteU16(c.S0 + 124, (ushort)0);
                goto L14;
                L1:
                c.A2 = c.SP + 16;
                // Probes collision at the signed x,y. If any of the low three result bits are set,
                // the spot is blocked and the record is destroyed without claiming anything.
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 2149310488;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = (c.V0 & 7);
                if (c.V0 != 0)
                {
                    c.S1 = 0;
                    goto L13;
                }
                c.S1 = 0;
                // Scans a 32-entry halfword table for the first zero. The shift left by 16 and
                // arithmetic shift right by 15 turn index i into byte offset 2i, so i = 3 reads
                // offset 6. Interrupts.Poll runs on every pass.
                c.S5 = 2149384192; c.S5 = c.S5 + 24892;
                c.V0 = c.S1 << 16;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = c.V0 + c.S5;
                    c.V0 = mem.ReadU16(c.V0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S1 + 1;
                        goto L2;
                    }
                    c.V0 = c.S1 + 1;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S1 << 16;
                }
                c.V0 = c.S1 << 16;
                L2:
                c.V0 = c.S1 << 16;
                // S4 is the free slot index. A value of 32 means every entry was nonzero, and the
                // record is destroyed.
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = ((int)c.S4 < 32) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    // A nonzero +148 is taken as n. Bit (n-1)&7 is set in byte (n-1)>>3 of a
                    // bitfield. Example: n = 10 gives 9, so byte 1, bit 1.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 148);
                    if (c.V0 == 0)
                    {
                        c.A0 = c.V0;
                    }
                    else {
                        c.A0 = c.V0;
                        c.A0 = c.A0 - 1;
                        c.A1 = c.A0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = (c.A0 & 7);
                        c.V0 = 1;
                        c.At = 2147745792; c.At = c.At + c.A1;
                        c.V1 = mem.ReadU8(c.At - 16484);
                        c.V0 = c.V0 << (int)c.A0;
                        c.V1 = (c.V1 | c.V0);
                        c.At = 2147745792; c.At = c.At + c.A1;
                        mem.WriteU8(c.At - 16484, (byte)c.V1);
                    }
                    // Asks a dispatched routine for a record index with A0 = 4 and A1 = 1. A
                    // sign-extended result of -1 means none was given, and the record is
                    // destroyed.
                    c.A0 = 4;
                    c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = 1;
                    c.RA = 2149310680;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = uint.MaxValue;
                    if (c.S3 != c.V0)
                    {
                        c.V1 = 8388608;
                        goto L3;
                    }
                    c.V1 = 8388608;
                }
                c.A0 = c.S0;
                c.RA = 2149310708;
                DestroyEntity_are(c, m);
                goto L15;
                L3:
                c.V0 = mem.ReadU32(c.S0 + 52);
                mem.WriteU32(c.S0 + 100, c.S3);
                c.V0 = (c.V0 | c.V1);
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = c.S4 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 480;
                mem.WriteU16(c.V0, (ushort)c.V1);
                // Ids below 169 index 52-byte entries of one table and read +44/+46. Larger ids
                // are rebased by 169 and index 32-byte entries of a second table, reading +24/+26.
                // Example: id 170 gives entry 1 at offset 32.
                c.V1 = c.S2 & 65535;
                c.V0 = (c.V1 < 169) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.S0 + 140, (ushort)c.S1);
                }
                else {
                    mem.WriteU16(c.S0 + 140, (ushort)c.S1);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 2147745792; c.V1 = mem.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = mem.ReadU16(c.V0 + 44);
                    c.A1 = mem.ReadU16(c.V0 + 46);
                    goto L4;
                }
                c.S2 = c.S2 - 169;
                c.V0 = c.S2 & 65535;
                c.V1 = 2147745792; c.V1 = mem.ReadU32(c.V1 - 14284);
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                c.A0 = mem.ReadU16(c.V0 + 24);
                c.A1 = mem.ReadU16(c.V0 + 26);
                L4:
                c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 14292);
                c.A2 = c.S4;
                c.RA = 2149310864;
                Dispatcher.Call(c, m, c.V0);
                // Fills the claimed 52-byte record. Bits 0-2 of the slot make a byte pair base|1
                // and base|15, and bits 3-4 make a second pair. Example: slot 9 gives 17/31 and
                // 145/159; +14 becomes 473.
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936; c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V1 = c.S1;
                c.A0 = c.V1 & 7;
                c.A0 = c.A0 << 4;
                c.A1 = c.A0 | 1;
                c.A0 = c.A0 | 15;
                c.V1 = c.V1 & 24;
                c.V1 = c.V1 << 1;
                c.A2 = c.V1 | 129;
                c.V1 = c.V1 | 143;
                c.V0 = 26;
                mem.WriteU16(c.A3 + 26, (ushort)c.V0);
                c.V0 = c.S1 + 464;
                mem.WriteU8(c.A3 + 49, (byte)c.V1);
                mem.WriteU8(c.A3 + 37, (byte)c.V1);
                c.V1 = 128;
                mem.WriteU16(c.A3 + 14, (ushort)c.V0);
                c.V0 = 6;
                mem.WriteU8(c.A3 + 36, (byte)c.A1);
                mem.WriteU8(c.A3 + 12, (byte)c.A1);
                mem.WriteU8(c.A3 + 48, (byte)c.A0);
                mem.WriteU8(c.A3 + 24, (byte)c.A0);
                mem.WriteU8(c.A3 + 25, (byte)c.A2);
                mem.WriteU8(c.A3 + 13, (byte)c.A2);
                mem.WriteU16(c.A3 + 38, (ushort)c.V1);
                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                // The current step is loaded so L8 can advance it by one. +124 starts at 128 for
                // the tail countdown.
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU16(c.S0 + 124, (ushort)c.V1);
                goto L8;
                L5:
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 16;
                }
                else {
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                    c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 - 7;
                    c.RA = 2149311056;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 16);
                    c.V0 = (c.V0 & 5);
                    if (c.V0 != 0)
                    {
                        mem.WriteU32(c.S0 + 12, 0);
                    }
                }
                c.RA = 2149311088;
                MoveEntity_are(c, m);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 14404);
                // After moving, a probe 7 below y runs. Landing needs bit 0 or 2 set and +12
                // positive; zero or upward motion falls instead.
                c.A1 = c.A1 + 7;
                c.RA = 2149311124;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 240;
                    }
                    else {
                        c.V0 = 240;
                        // On landing, both motion words are cleared and the countdown byte +128
                        // becomes 240. The halfword at SP+40 from the probe result is added to y,
                        // and the step advances, skipping FallEntity_are.
                        mem.WriteU32(c.S0 + 8, 0);
                        mem.WriteU32(c.S0 + 12, 0);
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                        goto L6;
                    }
                }
                c.RA = 2149311212;
                FallEntity_are(c, m);
                L6:
                c.A0 = 2149056512; c.A0 = c.A0 + 6208;
                c.A1 = 2;
                c.RA = 2149311228;
                CheckFieldCollision_are(c, m);
                goto L14;
                L7:
                c.A0 = 1;
                c.RA = 2149311244;
                PrizeDropFall2_are(c, m);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V0 = (c.V0 & 32768);
                if (c.V0 != 0)
                {
                    c.V1 = 16;
                    goto L9;
                }
                c.V1 = 16;
                c.V0 = mem.ReadU8(c.S0 + 128);
                c.V0 = c.V0 - 1;
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 != 0)
                {
                    c.V1 = 80;
                    goto L14;
                }
                c.V1 = 80;
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)c.V1);
                L8:
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L14;
                L9:
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 140);
                c.V0 = c.V0 << 1;
                c.At = 2149384192; c.At = c.At + c.V0;
                mem.WriteU16(c.At + 24892, (ushort)c.V1);
                goto L14;
                L10:
                c.A0 = 1;
                c.RA = 2149311352;
                PrizeDropFall2_are(c, m);
                c.V0 = mem.ReadU8(c.S0 + 128);
                c.A0 = c.V0 + 255;
                c.V0 = c.A0;
                mem.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 == 0)
                {
                    goto L13;
                }
                c.V1 = mem.ReadU32(c.S0 + 100);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936; c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V0 = (c.A0 & 2);
                if (c.V0 == 0)
                {
                    c.V0 = 8;
                }
                else {
                    c.V0 = 8;
                    mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                    goto L14;
                }
                c.V0 = 2;
                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto L14;
                L11:
                c.S1 = 2148073472; c.S1 = c.S1 + 29712;
                c.V0 = mem.ReadU32(c.S1);
                if (c.V0 != 0)
                {
                    c.A0 = 2148073472; c.A0 = mem.ReadU32(c.A0 + 29716);
                    c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 14412);
                    c.RA = 2149311508;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU32(c.S1, 0);
                }
                c.V0 = 2147745792; c.V0 = mem.ReadU32(c.V0 - 14372);
                c.A0 = 1660;
                c.RA = 2149311532;
                Dispatcher.Call(c, m, c.V0);
                // Looks up the id again as in the claim step. A1 is 0 for the first table and 2
                // for the second. S1 takes the entry's first word, which becomes
                // BottomCornerText_are's argument after the dispatched call.
                c.A0 = c.S2 & 65535;
                c.V0 = (c.A0 < 169) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 << 1;
                }
                else {
                    c.V0 = c.A0 << 1;
                    c.A1 = 0;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 2147745792; c.V1 = mem.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << 2;
                    goto L12;
                }
                c.S2 = c.S2 - 169;
                c.A0 = c.S2 & 65535;
                c.A1 = 2;
                c.V1 = 2147745792; c.V1 = mem.ReadU32(c.V1 - 14284);
                c.V0 = c.A0 << 5;
                L12:
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792; c.V1 = mem.ReadU32(c.V1 - 14260);
                c.S1 = mem.ReadU32(c.V0);
                c.RA = 2149311628;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 1;
                c.RA = 2149311640;
                BottomCornerText_are(c, m);
                // Every path reaching here destroys the record, including a blocked spawn and a
                // count that reached zero; the tail below still runs afterward.
                L13:
                c.A0 = c.S0;
                c.RA = 2149311648;
                DestroyEntity_are(c, m);
            }
            L14:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = (c.V0 < 2) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S0 + 124);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                }
                c.A1 = mem.ReadU16(c.S0 + 124);
                c.A0 = c.S0;
                c.RA = 2149311712;
                Dispatcher.Call(c, m, 2149310076);
            }
            L15:
            c.RA = mem.ReadU32(c.SP + 88);
            c.S5 = mem.ReadU32(c.SP + 84);
            c.S4 = mem.ReadU32(c.SP + 80);
            c.S3 = mem.ReadU32(c.SP + 76);
            c.S2 = mem.ReadU32(c.SP + 72);
            c.S1 = mem.ReadU32(c.SP + 68);
            c.S0 = mem.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }
    }
}
