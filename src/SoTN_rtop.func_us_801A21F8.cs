/*
 * Holds per-frame routines: an entity handler driven by its step halfword that sets a bit in a
 * shared flag byte and then animates a halfword table, a trigger entity that passes a fixed
 * address to FntPrint and on its first step calls a shared function pointer nine times, an 8-bit
 * random generator, and two walks over an array of 188-byte entity slots. Each routine reads its
 * argument from A0 and returns results in V0. The routines that call others save S registers and
 * RA in a frame built below SP and restore them before returning. Both walks store the current
 * slot's address in a shared global, call the slot's update pointer at +40 through
 * Dispatcher.Call, then clear +68 and +72. Update_rtop and HitDetection_rtop first run a PreHook
 * with a WidescreenPatch entry and go on to their bodies only when it returns true.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rtop
    {
        /// <summary>
        /// Updates the entity at A0 by its step halfword at +44: step 0 initializes it, step 1
        /// waits to set its flag bit, step 3 sets fields and advances to 4, and step 4 updates +22
        /// and a halfword table on every call; step 2 and any other value return at once. The bit
        /// used in the shared flag byte is the halfword at +48 plus 2, so index 1 uses bit 3 (value
        /// 8).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801A21F8(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 24, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            c.A1 = a.ReadU16(c.S0 + 44);
            c.V0 = 1;
            // Step 1 continues at the flag-byte code after this if/else.
            if (c.A1 == c.V0)
            {
                c.V0 = (uint)((int)c.A1 < (int)2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.A1 < (int)2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    // A step below 2 that is not 1 can only be 0, so only step 0 reaches the
                    // initialization below.
                    if (c.A1 != 0)
                        goto L3;
                }
                else
                {
                    // Steps of 2 or more: 3 jumps to L0, 4 to L1, and every other value returns.
                    c.V0 = 3;
                    if (c.A1 == c.V0)
                    {
                        c.V0 = 4;
                        goto L0;
                    }
                    c.V0 = 4;
                    if (c.A1 != c.V0)
                        goto L3;
                    goto L1;
                }
                // Step 0: InitializeEntity_rtop receives a fixed address in A0, then +84, +36, +86
                // and +22 are set to fixed values.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1472;
                c.RA = 0x801A225C;
                InitializeEntity_rtop(c, m);
                c.V0 = 7;
                c.V1 = a.ReadU16(c.S0 + 48);
                c.A0 = 3;
                a.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 92;
                a.WriteU16(c.S0 + 36, (ushort)c.V0);
                c.V0 = 33118;
                a.WriteU16(c.S0 + 86, (ushort)c.A0);
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
                // If this entity's bit in the same shared flag byte is already set, the step
                // becomes 3 at once; with +48 = 1 the byte is shifted right by 3 and bit 0 tested.
                // Otherwise the step is left as it stands after initialization.
                c.V0 = 2147745792;
                c.V0 = a.ReadU8(c.V0 - 16769);
                c.V1 = c.V1 + 2;
                c.V0 = (uint)((int)c.V0 >> (int)(c.V1 & 0x1F));
                c.V0 = c.V0 & 1;
                if (c.V0 == 0)
                    goto L3;
                a.WriteU16(c.S0 + 44, (ushort)c.A0);
                goto L3;
            }
            // Step 1: nothing happens while the whole flag byte is zero.
            c.A2 = 2147745792;
            c.A2 = c.A2 - 16769;
            c.V0 = a.ReadU8(c.A2);
            if (c.V0 == 0)
                goto L3;
            // The signed halfword at +6 plus a signed global halfword plus 32 is compared signed
            // with a global word; the step moves on only when the word is smaller. Example: +6 =
            // 100 and a global of 20 give 152, so a word of 151 or less proceeds and 152 or more
            // waits.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.V1 = 2147942400;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434);
            c.V0 = c.V0 + c.V1;
            c.V1 = 2149253120;
            c.V1 = a.ReadU32(c.V1 + 4312);
            c.V0 = c.V0 + 32;
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V1 == 0)
            {
                c.A0 = 3;
                goto L3;
            }
            c.A0 = 3;
            // A1 still holds 1, so this ORs 1 << (+48 + 2) into the flag byte; SetStep_rtop then
            // gets A0 = 3, set just above.
            c.V1 = a.ReadU16(c.S0 + 48);
            c.V0 = a.ReadU8(c.A2);
            c.V1 = c.V1 + 2;
            c.V1 = c.A1 << (int)(c.V1 & 0x1F);
            c.V0 = c.V0 | c.V1;
            a.WriteU8(c.A2, (byte)c.V0);
            c.RA = 0x801A2304;
            SetStep_rtop(c, m);
            goto L3;
        // Step 3: one-time setup of +84 (0xFFFF8001 stored as the halfword 0x8001), +86, the byte
        // at +24, +22 and +36; the step then advances to 4 and falls into the step-4 work in the
        // same call.
        L0:
            c.V0 = 4294934529;
            a.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 11;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = 48;
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V1 = 112;
            a.WriteU16(c.S0 + 22, (ushort) 0);
            a.WriteU16(c.S0 + 36, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
        // Step 4: +22 becomes 0 when bit 1 of a global word is set and 1 when it is clear.
        L1:
            c.V0 = 2147745792;
            c.V0 = a.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                a.WriteU16(c.S0 + 22, (ushort) 0);
                goto L2;
            }
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
        // Signed countdown at +82: while nonzero it is only decremented; at zero it is reset to 4
        // and one table copy is made, so a copy happens once every five calls (copy, then 4, 3, 2,
        // 1 counted down).
        L2:
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 82);
            if (c.V0 != 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                // A byte table of five-byte rows is indexed by +48; the row's first byte names the
                // destination slot and the byte at column +80 the source slot in a halfword table,
                // and the source halfword is written over the destination. Example: +48 = 2, +80 =
                // 1 reads bytes 10 and 11 of the byte table.
                c.V1 = 2149056512;
                c.V1 = c.V1 + 2300;
                c.A1 = a.ReadU16(c.S0 + 80);
                c.A0 = a.ReadU16(c.S0 + 48);
                c.V0 = 4;
                a.WriteU16(c.S0 + 82, (ushort)c.V0);
                c.V0 = c.A0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V0 + c.V1;
                c.V0 = c.V1 + c.A1;
                c.A0 = 2147745792;
                c.A0 = c.A0 - 16124;
                c.V1 = a.ReadU8(c.V1);
                c.A1 = a.ReadU8(c.V0);
                c.V1 = c.V1 << 1;
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = a.ReadU16(c.V0);
                c.V1 = c.V1 + c.A0;
                a.WriteU16(c.V1, (ushort)c.V0);
                // +80 counts 0, 1, 2, 3 and returns to 0 once the unsigned check sees it reach 4.
                c.V0 = a.ReadU16(c.S0 + 80);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S0 + 80, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S0 + 80);
                c.V0 = (uint)(c.V0 < (uint)4 ? 1 : 0);
                if (c.V0 != 0)
                    goto L3;
                a.WriteU16(c.S0 + 80, (ushort) 0);
                goto L3;
            }
            c.V0 = c.V1 - 1;
            a.WriteU16(c.S0 + 82, (ushort)c.V0);
        // Shared exit: restores RA and S0 and releases the 32-byte frame.
        L3:
            c.RA = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Passes a fixed address to FntPrint on every call; when the step at +44 is 0 it also runs
        /// InitializeEntity_rtop and then calls the function pointer stored at a fixed global nine
        /// times, with A0 set to 0xC001 through 0xC009 in that order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityTriggerBeforeCastleWarp_rtop(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149187584;
            c.A0 = c.A0 - 892;
            a.WriteU32(c.SP + 20, c.RA);
            c.RA = 0x801A2428;
            SoTN_main.FntPrint(c, m);
            c.V0 = a.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.A0 = 2149056512;
                c.A0 = c.A0 + 1400;
                c.RA = 0x801A2448;
                InitializeEntity_rtop(c, m);
                // From here S0 holds the address of the pointer rather than the entity, and the
                // pointer is read again before each call, so each call goes to whatever value it
                // holds at that moment.
                c.S0 = 2147745792;
                c.S0 = c.S0 - 14380;
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49153;
                c.RA = 0x801A2460;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49154;
                c.RA = 0x801A2470;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49155;
                c.RA = 0x801A2480;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49156;
                c.RA = 0x801A2490;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49157;
                c.RA = 0x801A24A0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49158;
                c.RA = 0x801A24B0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49159;
                c.RA = 0x801A24C0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49160;
                c.RA = 0x801A24D0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.A0 = 49161;
                c.RA = 0x801A24E0;
                Dispatcher.Call(c, m, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Advances a global 32-bit seed as seed * 16843009 + 1 modulo 2^32 (the shifts form seed *
        /// 257, then that value times 65537), stores it back and returns its top 8 bits in V0, from
        /// 0 to 255. Builds no frame. Example: seed 1 becomes 0x01010102 and 1 is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_rtop(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V1 = 2148073472;
            c.V1 = a.ReadU32(c.V1 + 30904);
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1;
            c.At = 2148073472;
            a.WriteU32(c.At + 30904, c.V0);
            c.V0 = c.V0 >> 24;
            return;
        }

        /// <summary>
        /// Runs the PreHook with WidescreenPatch.UpdateWide; Update_rtop_Impl runs only when Run
        /// returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_rtop(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
            Update_rtop_Impl(c, m);
        }

        /// <summary>
        /// Per-frame update: counts down 32 global halfword timers, runs a global one-shot
        /// countdown and its callback, then walks the entity slots, destroying those that fail
        /// their range tests and calling the update pointer of the rest when their flags and global
        /// state allow.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_rtop_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            {
                c.SP = c.SP - 40;
                c.A0 = 0;
                c.A2 = 2149253120;
                c.A2 = c.A2 + 4316;
                c.A1 = 0x0000FFFFu;
                a.WriteU32(c.SP + 32, c.RA);
                a.WriteU32(c.SP + 28, c.S1);
                a.WriteU32(c.SP + 24, c.S0);
                // Loop over A0 = 0 to 31: shifting left 16 and then arithmetic right 15 turns A0
                // into the byte offset 2 * A0 into a halfword array.
                c.V0 = c.A0 << 16;
            }
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V1 = c.V0 + c.A2;
                c.V0 = a.ReadU16(c.V1);
                // Adding 0xFFFF and storing 16 bits decrements by one; a halfword already at zero
                // is left alone, so each counter stops at zero.
                if (c.V0 != 0)
                {
                    c.V0 = c.A0 + 1;
                    c.V0 = a.ReadU16(c.V1);
                    c.V0 = c.V0 + c.A1;
                    a.WriteU16(c.V1, (ushort)c.V0);
                    c.V0 = c.A0 + 1;
                }
                else
                {
                    c.V0 = c.A0 + 1;
                }
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // The index is sign-extended to 16 bits before the signed compare, so the loop
                // ends after index 31.
                c.V0 = (uint)((int)c.V0 < (int)32 ? 1 : 0);
                if (c.V0 == 0)
                    break;
                c.V0 = c.A0 << 16;
            }
            c.V0 = c.A0 << 16;
            c.V1 = 2148073472;
            c.V1 = c.V1 + 29712;
            // Global countdown word: when nonzero it is decremented, and on reaching zero it calls
            // the function pointer at another global with A0 taken from the word after the
            // counter. A counter already at zero stays zero and nothing is called.
            c.V0 = a.ReadU32(c.V1);
            if (c.V0 != 0)
            {
                c.V0 = c.V0 - 1;
                if (c.V0 != 0)
                {
                    a.WriteU32(c.V1, c.V0);
                }
                else
                {
                    a.WriteU32(c.V1, c.V0);
                    c.A0 = 2148073472;
                    c.A0 = a.ReadU32(c.A0 + 29716);
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14412);
                    c.RA = 0x801A25C8;
                    Dispatcher.Call(c, m, c.V0);
                }
            }
            else
            {
                c.V0 = c.V0 - 1;
            }
            // S1 is the slot base and S0 = S1 + 72, so S0 - 32 is +40 (update pointer), S0 - 28 is
            // +44 (step), S0 - 20 is +52 (flags), and S0 - 70 and S0 - 66 are +2 and +6. Both
            // advance by 188 until S1 reaches the end address; if the start is not below the end,
            // no slot is visited.
            c.S1 = 2147942400;
            c.S1 = c.S1 + 25304;
            c.V0 = 2148007936;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.S0 = c.S1 + 72;
            }
            else
            {
                c.S0 = c.S1 + 72;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.S0 - 32);
                    // Slots with a zero update pointer are skipped; slots whose step is 0 are
                    // called with none of the checks below.
                    if (c.V0 != 0)
                    {
                        c.V0 = a.ReadU16(c.S0 - 28);
                        if (c.V0 != 0)
                        {
                            c.A1 = a.ReadU32(c.S0 - 20);
                            // Flags bit 31 turns on a range test on +2 and +6 that destroys the
                            // entity when it fails; bit 30 picks the narrow 64 margin, otherwise a
                            // 128 margin is used.
                            if ((int)c.A1 >= 0)
                            {
                                c.V0 = 33554432;
                            }
                            else
                            {
                                c.V0 = 33554432;
                                c.V0 = 1073741824;
                                c.V0 = c.A1 & c.V0;
                                c.A0 = a.ReadU16(c.S0 - 70);
                                c.V1 = a.ReadU16(c.S0 - 66);
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.A0 + 64;
                                }
                                else
                                {
                                    // Narrow test: (+2 + 64) mod 65536 must be below 385 and (+6 +
                                    // 64) below 353, which keeps +2 in -64..320 and +6 in -64..288
                                    // as signed values.
                                    c.V0 = c.A0 + 64;
                                    c.V0 = c.V0 & 0x0000FFFFu;
                                    c.V0 = (uint)(c.V0 < (uint)385 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        c.V0 = c.V1 + 64;
                                        goto L1;
                                    }
                                    c.V0 = c.V1 + 64;
                                    c.V0 = c.V0 & 0x0000FFFFu;
                                    c.V0 = (uint)(c.V0 < (uint)353 ? 1 : 0);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = 33554432;
                                        goto L0;
                                    }
                                    c.V0 = 33554432;
                                    goto L1;
                                }
                                // Wide test: (+2 + 128) below 513 and (+6 + 128) below 481, which
                                // keeps +2 in -128..384 and +6 in -128..352 as signed values.
                                c.V0 = c.A0 + 128;
                                c.V0 = c.V0 & 0x0000FFFFu;
                                c.V0 = (uint)(c.V0 < (uint)513 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = c.V1 + 128;
                                    goto L1;
                                }
                                c.V0 = c.V1 + 128;
                                c.V0 = c.V0 & 0x0000FFFFu;
                                c.V0 = (uint)(c.V0 < (uint)481 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = 33554432;
                                    goto L1;
                                }
                                c.V0 = 33554432;
                            }
                        L0:
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.A1 & 15;
                                goto L2;
                            }
                            c.V0 = c.A1 & 15;
                            c.V0 = a.ReadU16(c.S0 - 66);
                            c.A0 = 2147942400;
                            c.A0 = a.ReadU16(c.A0 + 12434);
                            c.V1 = 2147942400;
                            c.V1 = a.ReadU16(c.V1 + 12456);
                            c.V0 = c.V0 + c.A0;
                            c.V1 = c.V1 << 8;
                            c.V1 = c.V1 + 128;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                            if (c.V1 == 0)
                            {
                                c.V0 = c.A1 & 15;
                                goto L2;
                            }
                            c.V0 = c.A1 & 15;
                        L1:
                            c.A0 = c.S1;
                            c.RA = 0x801A26C8;
                            DestroyEntity_rtop(c, m);
                            c.S1 = c.S1 + 188;
                            goto L4;
                        L2:
                            if (c.V0 == 0)
                            {
                                c.V1 = c.A1 & 1;
                            }
                            else
                            {
                                c.V1 = c.A1 & 1;
                                c.V0 = a.ReadU8(c.S0 + 1);
                                c.V0 = c.V0 << 1;
                                c.V0 = c.V0 | c.V1;
                                c.V0 = c.V0 << 1;
                                c.V1 = a.ReadU32(c.S0 - 20);
                                c.At = 2149056512;
                                c.At = c.At + c.V0;
                                c.V0 = a.ReadU16(c.At + 2352);
                                c.V1 = c.V1 - 1;
                                a.WriteU32(c.S0 - 20, c.V1);
                                c.V1 = c.V1 & 0xF;
                                if (c.V1 != 0)
                                {
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                }
                                else
                                {
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    c.V0 = a.ReadU16(c.S0 + 34);
                                    a.WriteU16(c.S0 + 34, (ushort) 0);
                                    a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                }
                            }
                            // Flags bit 29 with bit 28 clear applies the narrow range test again,
                            // but a slot that fails is only skipped this frame, not destroyed. A1
                            // still holds the flags read before the decrement above.
                            c.V0 = 536870912;
                            c.V0 = c.A1 & c.V0;
                            if (c.V0 == 0)
                            {
                                c.V0 = 268435456;
                            }
                            else
                            {
                                c.V0 = 268435456;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0)
                                {
                                    c.V0 = a.ReadU16(c.S0 - 70);
                                    c.V0 = c.V0 + 64;
                                    c.V0 = c.V0 & 0x0000FFFFu;
                                    c.V0 = (uint)(c.V0 < (uint)385 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        goto L3;
                                    }
                                    c.V0 = a.ReadU16(c.S0 - 66);
                                    c.V0 = c.V0 + 64;
                                    c.V0 = c.V0 & 0x0000FFFFu;
                                    c.V0 = (uint)(c.V0 < (uint)353 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        goto L3;
                                    }
                                }
                            }
                            // Signed countdown at +88: while nonzero it is decremented and the
                            // update is skipped unless flags bit 20 is set.
                            c.V0 = (uint)(short)a.ReadU16(c.S0 + 16);
                            if (c.V0 == 0)
                            {
                                c.V1 = c.V0;
                            }
                            else
                            {
                                c.V1 = c.V0;
                                c.V0 = c.V1 - 1;
                                a.WriteU16(c.S0 + 16, (ushort)c.V0);
                                c.V0 = 1048576;
                                c.V0 = c.A1 & c.V0;
                                if (c.V0 == 0)
                                {
                                    goto L3;
                                }
                            }
                            // While a global word is nonzero, slots with flag 0x100 or 0x2000
                            // still run, slots with only 0x200 run just while the low two bits of
                            // another global word are zero, and all others are skipped.
                            c.V0 = 2148073472;
                            c.V0 = a.ReadU32(c.V0 + 29692);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.A1 & 8448;
                            }
                            else
                            {
                                c.V0 = c.A1 & 8448;
                                if (c.V0 != 0)
                                {
                                    c.V0 = c.A1 & 512;
                                }
                                else
                                {
                                    c.V0 = c.A1 & 512;
                                    if (c.V0 == 0)
                                    {
                                        goto L3;
                                    }
                                    c.V0 = 2147745792;
                                    c.V0 = a.ReadU32(c.V0 - 14140);
                                    c.V0 = c.V0 & 3;
                                    if (c.V0 != 0)
                                    {
                                        goto L3;
                                    }
                                }
                            }
                        }
                        // The slot base is stored in a shared global and passed in A0 to the
                        // update pointer; +68 and the byte at +72 are cleared after the call.
                        c.V0 = a.ReadU32(c.S0 - 32);
                        c.At = 2147942400;
                        a.WriteU32(c.At - 15432, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801A27E8;
                        Dispatcher.Call(c, m, c.V0);
                        a.WriteU16(c.S0 - 4, (ushort) 0);
                        a.WriteU8(c.S0, (byte) 0);
                    }
                L3:
                    c.S1 = c.S1 + 188;
                L4:
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 4136;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0)
                        break;
                    // S0 advances with S1 so the fixed offsets keep pointing into the current
                    // slot.
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            // Restores RA, S1 and S0 and releases the 40-byte frame.
            c.RA = a.ReadU32(c.SP + 32);
            c.S1 = a.ReadU32(c.SP + 28);
            c.S0 = a.ReadU32(c.SP + 24);
            c.SP = c.SP + 40;
            return;
        }

        /// <summary>
        /// Walks the same entity slots as Update_rtop_Impl but with no range, destroy, countdown or
        /// global-state checks: slots with a zero update pointer are skipped, step-0 slots are
        /// always called, and other slots are called only when flags bit 16 is set. Those get the
        /// same low-nibble table animation of +22, with S2 holding the table address for the whole
        /// loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateStageEntities_rtop(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 2147942400;
            c.S1 = c.S1 + 25304;
            c.V0 = 2148007936;
            c.V0 = c.V0 - 4136;
            c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            if (c.V0 == 0)
            {
                a.WriteU32(c.SP + 16, c.S0);
            }
            else
            {
                a.WriteU32(c.SP + 16, c.S0);
                c.S2 = 2149056512;
                c.S2 = c.S2 + 2352;
                c.S0 = c.S1 + 72;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = a.ReadU32(c.S0 - 32);
                    if (c.V0 != 0)
                    {
                        c.V0 = a.ReadU16(c.S0 - 28);
                        if (c.V0 == 0)
                        {
                            c.V0 = 65536;
                        }
                        else
                        {
                            c.V0 = 65536;
                            c.V1 = a.ReadU32(c.S0 - 20);
                            c.V0 = c.V1 & c.V0;
                            // With flags bit 16 clear the jump passes the call, so such a slot is
                            // not updated by this loop.
                            if (c.V0 == 0)
                            {
                                c.V0 = c.V1 & 15;
                                goto L1;
                            }
                            else
                            {
                                c.V0 = c.V1 & 15;
                                if (c.V0 != 0)
                                {
                                    c.V0 = a.ReadU8(c.S0 + 1);
                                    c.V1 = a.ReadU16(c.S0 - 20);
                                    c.V0 = c.V0 << 1;
                                    c.V1 = c.V1 & 1;
                                    c.V0 = c.V0 | c.V1;
                                    c.V0 = c.V0 << 1;
                                    c.V0 = c.V0 + c.S2;
                                    c.V1 = a.ReadU32(c.S0 - 20);
                                    c.V0 = a.ReadU16(c.V0);
                                    c.V1 = c.V1 - 1;
                                    a.WriteU32(c.S0 - 20, c.V1);
                                    c.V1 = c.V1 & 15;
                                    if (c.V1 == 0)
                                    {
                                        a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                        c.V0 = a.ReadU16(c.S0 + 34);
                                        a.WriteU16(c.S0 + 34, (ushort) 0);
                                        a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    }
                                    else
                                    {
                                        a.WriteU16(c.S0 - 50, (ushort)c.V0);
                                    }
                                }
                            }
                        }
                        // As in Update_rtop_Impl, the slot base goes to the same shared global and
                        // into A0, and +68 and +72 are cleared after the call.
                        c.V0 = a.ReadU32(c.S0 - 32);
                        c.At = 2147942400;
                        a.WriteU32(c.At - 15432, c.S1);
                        c.A0 = c.S1;
                        c.RA = 0x801A28EC;
                        Dispatcher.Call(c, m, c.V0);
                        a.WriteU16(c.S0 - 4, (ushort) 0);
                        a.WriteU8(c.S0, (byte) 0);
                    }
                L1:
                    c.S1 = c.S1 + 188;
                    c.V0 = 2148007936;
                    c.V0 = c.V0 - 4136;
                    c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
                    if (c.V0 == 0)
                        break;
                    c.S0 = c.S0 + 188;
                }
                c.S0 = c.S0 + 188;
            }
            // Restores RA, S2, S1 and S0 and releases the 32-byte frame.
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        }

        /// <summary>
        /// Runs the PreHook with WidescreenPatch.HitDetectionWide and calls HitDetection_rtop_Impl
        /// only when Run returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void HitDetection_rtop(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
            HitDetection_rtop_Impl(c, m);
        }
    }
}
