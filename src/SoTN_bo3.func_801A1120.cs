/*
 * Runs one update of the entity whose record arrives in A0 (kept in S1), choosing a step from the
 * halfword at +44. Step 0 sets the entity up, fills a linked list of records whose head comes from
 * a table of 52-byte entries, and spawns a helper entity. Step 1 adds +124 into +12 until it
 * passes a limit. Step 2 destroys the entity once the list head has faded. If the entity survives,
 * each call then walks the same list, shifting every node and fading even and odd nodes at
 * different rates; the list index stored at +100 in step 0 must exist before the later steps and
 * the shared tail read it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo3
    {
        /// <summary>
        /// Follows the MIPS calling convention on the emulated CPU: arguments in A0-A3,
        /// callee-saved S0-S4 and RA spilled to a 48-byte stack frame and restored before
        /// returning.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1120(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Opens a 48-byte frame; S0-S4 and RA are saved in its upper slots so the epilogue can
            // restore them in the same places.
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 28u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 40u, c.S4);
            // S4 holds a fixed global address; only its halfword at +14 is read, in the shared
            // tail. The same halfword is read directly at step 0.
            c.S4 = 2147942400u;
            c.S4 = c.S4 + 12420u;
            c.V0 = 1u;
            mem.WriteU32(c.SP + 44u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S3);
            mem.WriteU32(c.SP + 32u, c.S2);
            mem.WriteU32(c.SP + 24u, c.S0);
            // S2 keeps bits 11-15 of this halfword (0..31) and S3 later keeps bits 0-3 (0..15). S2
            // sets offsets inside list nodes and S3 indexes an 8-byte table in step 0.
            c.S3 = mem.ReadU16(c.S1 + 48u);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            c.S2 = c.S3 >> 11;
            // Set by the failed list lookup in step 0 or the fade check in step 2. It replaces the
            // shared tail with DestroyEntity_bo3.
            bool destroy = false;

            // Step 1. V0 was preset to 1 for this compare.
            if (c.V1 == c.V0) {
                c.S3 = c.S3 & 15u;

                c.A0 = c.S1;
                c.RA = 2149192928u;
                // The helper gets the entity pointer in A0. Its effect isn't visible here, but it
                // runs before +12 is read, so any change it makes to +12 or +124 counts.
                func_801A9ED0(c, m);
                // V0 becomes 131072|32768 = 163840. The step advances to 2 only when the new +12
                // is above it as a signed value. For example, +12 = 160000 and +124 = 4000 give
                // 164000, which advances the step.
                c.V0 = 131072u;
                c.V1 = mem.ReadU32(c.S1 + 12u);
                c.A0 = mem.ReadU32(c.S1 + 124u);
                c.V0 = c.V0 | 32768u;
                c.V1 = c.V1 + c.A0;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                mem.WriteU32(c.S1 + 12u, c.V1);
                if (c.V0 != 0u) {
                    c.V0 = mem.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                }
            }
            else {
                c.S3 = c.S3 & 15u;
                // Because +44 is read unsigned, the test below 2 together with the earlier
                // equality test for 1 leaves 0 as the only value that gets here.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);

                if (c.V0 != 0u) {
                    // Step 0. This is one-time setup, and it also leaves the step at 0, so the
                    // tail runs in the same call.
                    if (c.V1 == 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 1416u;
                        c.RA = 2149192096u;
                        BO3_InitializeEntity(c, m);

                        c.A0 = 4u;
                        c.V0 = 2147745792u;
                        // Loads a function pointer from a global word and calls it with A0=4 and
                        // A1=2. The low 16 bits of the result, sign-extended, become the list
                        // index.
                        c.V0 = mem.ReadU32(c.V0 - 14408u);
                        c.A1 = 2u;
                        c.RA = 2149192120u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                        c.V0 = c.V0 << 16;
                        c.A1 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;

                        // A result whose low 16 bits are all ones (-1 after sign extension) means
                        // no list. The entity is then destroyed instead of set up.
                        if (c.A1 == c.V0) {
                            c.V0 = c.A1 << 1;
                            destroy = true;
                        }
                        else {
                            // The shift-and-add sequence computes index*52: index*2+index =
                            // 3*index, <<2 gives 12*index, +index gives 13*index, <<2 gives
                            // 52*index. For example, index 3 gives 156, which is added to the
                            // table base to get the list head in A0.
                            c.V0 = c.A1 << 1;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 28652u;
                            c.A0 = c.V0 + c.V1;
                            c.V1 = 8388608u;
                            // The index is saved at +100 so step 2 and the tail can rebuild the
                            // same head address. A1 then becomes the node counter, which decides
                            // even or odd handling.
                            mem.WriteU32(c.S1 + 100u, c.A1);
                            c.A1 = 0u;
                            c.V0 = mem.ReadU32(c.S1 + 52u);
                            c.T0 = mem.ReadU16(c.S1 + 6u);
                            c.V0 = c.V0 | c.V1;
                            mem.WriteU32(c.S1 + 52u, c.V0);
                            c.V0 = 2147942400u;
                            // +130 becomes +6 plus the same global halfword the tail reads through
                            // S4+14. The tail subtracts both again to get T0.
                            c.V0 = mem.ReadU16(c.V0 + 12434u);
                            c.A2 = mem.ReadU16(c.S1 + 2u);
                            c.V0 = c.T0 + c.V0;
                            mem.WriteU16(c.S1 + 130u, (ushort)c.V0);

                            // The whole list fill is skipped if the computed head address is zero.
                            // Each node's link to the next node is the word at its offset 0.
                            if (c.A0 != 0u) {
                                c.V0 = 2454257664u;
                                c.V0 = c.V0 | 9363u;
                                c.T1 = c.S2 & 65535u;
                                c.V1 = c.T1 << 5;
                                // A signed multiply-high followed by add, shift and sign
                                // correction gives A2 = V1/28, truncated toward zero, where V1 =
                                // T1*32. For example, T1=7 gives V1=224 and HI=-96, then
                                // -96+224=128, >>4 gives 8. T1 tops out at 31, so A2 is at most
                                // 35.
                                long b = (long)(int)c.V1 * (long)(int)c.V0;
                                c.LO = (uint)b;
                                c.HI = (uint)(b >> 32);
                                c.A3 = 96u;
                                // T3 and T2 are the halfword at +2 minus and plus 14. Even nodes
                                // store them in two pairs of halfword fields.
                                c.T3 = c.A2 - 14u;
                                c.T2 = c.A2 + 14u;
                                c.V0 = c.HI;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = (uint)((int)c.V0 >> 4);
                                c.V1 = (uint)((int)c.V1 >> 31);
                                c.A2 = c.V0 - c.V1;

                                // Fills each node in turn. The head is node 0, so even handling
                                // always runs before the first odd node copies from the previous
                                // node in S0.
                                while (true) {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.V0 = c.A1 & 1u;

                                    // Even node. It gets fixed byte values (32, 0, 96, 124), T0 in
                                    // +34/+46, T3 in +8/+32 and T2 in +20/+44.
                                    if (c.V0 == 0u) {
                                        c.V0 = 32u;
                                        mem.WriteU8(c.A0 + 48u, (byte)c.V0);
                                        mem.WriteU8(c.A0 + 24u, (byte)c.V0);
                                        c.V0 = 124u;
                                        mem.WriteU8(c.A0 + 36u, (byte)0);
                                        mem.WriteU8(c.A0 + 12u, (byte)0);
                                        mem.WriteU8(c.A0 + 25u, (byte)c.A3);
                                        mem.WriteU8(c.A0 + 13u, (byte)c.A3);
                                        mem.WriteU8(c.A0 + 49u, (byte)c.V0);
                                        mem.WriteU8(c.A0 + 37u, (byte)c.V0);
                                        mem.WriteU16(c.A0 + 46u, (ushort)c.T0);
                                        mem.WriteU16(c.A0 + 34u, (ushort)c.T0);
                                        mem.WriteU16(c.A0 + 8u, (ushort)c.T3);
                                        mem.WriteU16(c.A0 + 32u, (ushort)c.T3);
                                        mem.WriteU16(c.A0 + 20u, (ushort)c.T2);
                                        mem.WriteU16(c.A0 + 44u, (ushort)c.T2);

                                        // A nonzero T1 moves one pair of the just-written fields.
                                        // T1 of 15 or more moves the +24/+48 bytes and +20/+44
                                        // halfwords. T1 of 1..14 moves the +12/+36 bytes and
                                        // +8/+32 halfwords. For example, T1=7 gives A2=8, so bytes
                                        // +12/+36 become 0+8 and halfwords +8/+32 become T3+7.
                                        if (c.T1 != 0u) {
                                            c.V0 = (uint)(c.T1 < 15u ? 1 : 0);
                                            if (c.V0 == 0u) {
                                                c.V0 = mem.ReadU8(c.A0 + 12u);
                                                c.V1 = mem.ReadU16(c.A0 + 8u);
                                                c.V0 = c.V0 + c.A2;
                                                c.V1 = c.S2 + c.V1;
                                                mem.WriteU8(c.A0 + 48u, (byte)c.V0);
                                                mem.WriteU8(c.A0 + 24u, (byte)c.V0);
                                                mem.WriteU16(c.A0 + 44u, (ushort)c.V1);
                                                mem.WriteU16(c.A0 + 20u, (ushort)c.V1);
                                            }
                                            else {
                                                c.V0 = mem.ReadU8(c.A0 + 36u);
                                                c.V1 = mem.ReadU16(c.A0 + 32u);
                                                c.V0 = c.V0 + c.A2;
                                                c.V1 = c.S2 + c.V1;
                                                mem.WriteU8(c.A0 + 36u, (byte)c.V0);
                                                mem.WriteU8(c.A0 + 12u, (byte)c.V0);
                                                mem.WriteU16(c.A0 + 32u, (ushort)c.V1);
                                                mem.WriteU16(c.A0 + 8u, (ushort)c.V1);
                                            }
                                        }
                                    }
                                    else {
                                        // Odd node. Its bytes and halfwords are copied from the
                                        // previous node held in S0, so each odd node mirrors the
                                        // even node before it.
                                        c.V0 = 32u;
                                        c.V0 = mem.ReadU8(c.S0 + 12u);
                                        mem.WriteU8(c.A0 + 36u, (byte)c.V0);
                                        mem.WriteU8(c.A0 + 12u, (byte)c.V0);
                                        c.V0 = mem.ReadU8(c.S0 + 24u);
                                        mem.WriteU8(c.A0 + 48u, (byte)c.V0);
                                        mem.WriteU8(c.A0 + 24u, (byte)c.V0);
                                        c.V0 = mem.ReadU8(c.S0 + 13u);
                                        mem.WriteU8(c.A0 + 25u, (byte)c.V0);
                                        mem.WriteU8(c.A0 + 13u, (byte)c.V0);
                                        c.V0 = mem.ReadU8(c.S0 + 37u);
                                        mem.WriteU8(c.A0 + 49u, (byte)c.V0);
                                        mem.WriteU8(c.A0 + 37u, (byte)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 34u);
                                        mem.WriteU16(c.A0 + 34u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 46u);
                                        mem.WriteU16(c.A0 + 46u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 8u);
                                        mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
                                        mem.WriteU16(c.A0 + 32u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S0 + 20u);
                                        mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
                                        mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
                                    }

                                    // Common defaults for every node: bytes +4..+6 and +16..+18
                                    // set to 255, bytes +28..+30 and +40..+42 set to 128, then
                                    // halfwords +14, +26 and +50.
                                    c.V0 = 255u;
                                    mem.WriteU8(c.A0 + 18u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 17u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 16u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 6u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 5u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 4u, (byte)c.V0);
                                    c.V0 = 128u;
                                    mem.WriteU8(c.A0 + 42u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 41u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 40u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 30u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 29u, (byte)c.V0);
                                    mem.WriteU8(c.A0 + 28u, (byte)c.V0);
                                    c.V0 = 354u;
                                    mem.WriteU16(c.A0 + 14u, (ushort)c.V0);
                                    c.V0 = 26u;
                                    mem.WriteU16(c.A0 + 26u, (ushort)c.V0);
                                    // Node +38 is the entity halfword at +36 plus 2. Odd nodes add
                                    // 2 more below, giving +36 plus 4.
                                    c.V1 = mem.ReadU16(c.S1 + 36u);
                                    c.V0 = 119u;
                                    mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                                    c.V0 = c.A1 & 1u;
                                    c.V1 = c.V1 + 2u;
                                    mem.WriteU16(c.A0 + 38u, (ushort)c.V1);

                                    // Odd nodes override the defaults: +14 becomes 351, the 255
                                    // bytes become 0, the 128 bytes become 96, and +50 becomes 55.
                                    // The tail fades these starting values.
                                    if (c.V0 != 0u) {
                                        c.V1 = mem.ReadU16(c.A0 + 38u);
                                        c.V0 = 351u;
                                        mem.WriteU16(c.A0 + 14u, (ushort)c.V0);
                                        c.V0 = 55u;
                                        mem.WriteU8(c.A0 + 18u, (byte)0);
                                        mem.WriteU8(c.A0 + 17u, (byte)0);
                                        mem.WriteU8(c.A0 + 16u, (byte)0);
                                        mem.WriteU8(c.A0 + 6u, (byte)0);
                                        mem.WriteU8(c.A0 + 5u, (byte)0);
                                        mem.WriteU8(c.A0 + 4u, (byte)0);
                                        mem.WriteU8(c.A0 + 42u, (byte)c.A3);
                                        mem.WriteU8(c.A0 + 41u, (byte)c.A3);
                                        mem.WriteU8(c.A0 + 40u, (byte)c.A3);
                                        mem.WriteU8(c.A0 + 30u, (byte)c.A3);
                                        mem.WriteU8(c.A0 + 29u, (byte)c.A3);
                                        mem.WriteU8(c.A0 + 28u, (byte)c.A3);
                                        mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                                        c.V1 = c.V1 + 2u;
                                        mem.WriteU16(c.A0 + 38u, (ushort)c.V1);
                                    }

                                    // S0 keeps the current node so the next, odd node can copy
                                    // from it. The loop ends at a zero link.
                                    c.S0 = c.A0;
                                    c.A0 = mem.ReadU32(c.A0);
                                    if (c.A0 == 0u) {
                                        break;
                                    }
                                    c.A1 = c.A1 + 1u;
                                }
                                c.A1 = c.A1 + 1u;
                            }

                            // The halfword at +2 is read as signed, reduced by 120 and shifted
                            // right 4 as a signed value. The result is then held to -8..8. For
                            // example, 300 gives 180>>4 = 11, which is held to 8. A value of 0
                            // gives -120>>4 = -8, which is kept.
                            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
                            c.V0 = c.V0 - 120u;
                            c.V0 = (uint)((int)c.V0 >> 4);
                            c.A2 = c.V0;
                            c.V0 = (uint)((int)c.V0 < -8 ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = c.A2 << 16;
                            }
                            else {
                                c.A2 = 4294967288u;
                                c.V0 = c.A2 << 16;
                            }
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
                            c.A0 = 1986u;
                            if (c.V0 == 0u) {
                                c.A2 = 8u;
                            }

                            c.A1 = 127u;
                            c.A2 = c.A2 << 16;
                            c.V0 = 2147745792u;
                            // Calls another global function pointer with A0=1986, A1=127 and the
                            // clamped value, sign-extended from 16 bits, in A2.
                            c.V0 = mem.ReadU32(c.V0 - 14248u);
                            c.A2 = (uint)((int)c.A2 >> 16);
                            c.RA = 2149192836u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);

                            // S3 (0..15) picks an 8-byte entry. Its first word seeds +12 and its
                            // second seeds +124, the amount step 1 adds to +12 on each call.
                            c.V1 = c.S3 << 3;
                            c.At = 2149056512u;
                            c.At = c.At + c.V1;
                            c.V0 = mem.ReadU32(c.At + 3200u);
                            c.A0 = 2148007936u;
                            c.A0 = c.A0 - 10152u;
                            mem.WriteU32(c.S1 + 12u, c.V0);
                            c.At = 2149056512u;
                            c.At = c.At + c.V1;
                            c.V0 = mem.ReadU32(c.At + 3204u);
                            c.A1 = c.A0 + 6016u;
                            mem.WriteU32(c.S1 + 124u, c.V0);
                            c.RA = 2149192888u;
                            // BO3_AllocEntity gets two addresses in A0 and A1 and returns a record
                            // pointer in V0. Zero skips the follow-up.
                            BO3_AllocEntity(c, m);

                            c.S0 = c.V0;
                            c.A0 = 27u;
                            if (c.S0 != 0u) {
                                c.A1 = c.S0;
                                c.RA = 2149192908u;
                                // Calls a fixed routine with A0=27 and the new record in A1, then
                                // copies this entity's +12 into the new record's +12.
                                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149223804u);
                                c.V0 = mem.ReadU32(c.S1 + 12u);
                                mem.WriteU32(c.S0 + 12u, c.V0);
                            }
                        }
                    }
                }
                else {
                    // Step 2. Values of 3 and up match nothing here and go straight to the shared
                    // tail.
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.A0 = c.S1;
                        c.RA = 2149192988u;
                        func_801A9ED0(c, m);
                        // Rebuilds index*52 from +100 as in step 0. The read at table base + 28656
                        // is the byte at offset 4 of the list head, which is 4 bytes past the head
                        // address.
                        c.V0 = mem.ReadU32(c.S1 + 100u);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.At = 2148007936u;
                        c.At = c.At + c.V1;
                        c.V0 = mem.ReadU8(c.At + 28656u);
                        // The head's byte +4 is lowered by the tail's +18 fade. Once it drops
                        // below 9, the entity is destroyed. Starting from 255 and dropping 8 per
                        // fading call, it reaches 7.
                        c.V0 = (uint)(c.V0 < 9u ? 1 : 0);
                        if (c.V0 != 0u) {
                            destroy = true;
                        }
                    }
                }
            }

            if (destroy) {
                c.A0 = c.S1;
                c.RA = 2149193052u;
                DestroyEntity_bo3(c, m);
            }
            else {
                // T0 = (+130 - +6) - the global halfword at S4+14. Each node below subtracts it
                // from its moving +34/+46 value to fill +10 and +22.
                c.V0 = mem.ReadU16(c.S1 + 130u);
                c.V1 = mem.ReadU16(c.S1 + 6u);
                c.A0 = mem.ReadU16(c.S4 + 14u);
                c.V0 = c.V0 - c.V1;
                c.V1 = mem.ReadU32(c.S1 + 100u);
                c.T0 = c.V0 - c.A0;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.A1 = 0u;

                // Runs on every call that doesn't destroy, including the setup call. A1 again
                // counts nodes from 0, so the head is even.
                if (c.A0 != 0u) {
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        // Each call adds another global halfword to node +46 and mirrors the sum
                        // into +34. The halfword arithmetic wraps at 16 bits.
                        c.V1 = mem.ReadU16(c.A0 + 46u);
                        c.V0 = 2149253120u;
                        c.V0 = mem.ReadU16(c.V0 + 10352u);
                        c.V1 = c.V1 + c.V0;
                        c.V0 = c.V1;
                        mem.WriteU16(c.A0 + 46u, (ushort)c.V0);
                        mem.WriteU16(c.A0 + 34u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 46u);
                        c.V1 = c.V1 - c.T0;
                        mem.WriteU16(c.A0 + 10u, (ushort)c.V1);
                        c.V0 = c.V0 - c.T0;
                        mem.WriteU16(c.A0 + 22u, (ushort)c.V0);
                        c.V0 = c.A1 & 1u;

                        // Odd nodes: +42 drops by 4 (byte add of 252) only while it is at least 4,
                        // so it never wraps. It is then copied into +40, +41 and +28..+30. From 96
                        // it reaches 0 after 24 calls.
                        if (c.V0 != 0u) {
                            c.V0 = mem.ReadU8(c.A0 + 42u);
                            c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = mem.ReadU8(c.A0 + 42u);
                                c.V0 = c.V0 + 252u;
                                mem.WriteU8(c.A0 + 42u, (byte)c.V0);
                            }
                            c.V0 = mem.ReadU8(c.A0 + 42u);
                            mem.WriteU8(c.A0 + 41u, (byte)c.V0);
                            mem.WriteU8(c.A0 + 40u, (byte)c.V0);
                            mem.WriteU8(c.A0 + 30u, (byte)c.V0);
                            mem.WriteU8(c.A0 + 29u, (byte)c.V0);
                            mem.WriteU8(c.A0 + 28u, (byte)c.V0);
                        }
                        else {
                            // Even nodes: +42 drops by 4 only while it is at least 8 and is then
                            // copied the same way. From 128 it reaches 8 after 30 calls, then
                            // stops at 4.
                            c.V0 = mem.ReadU8(c.A0 + 42u);
                            c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                            if (c.V0 == 0u) {
                                c.V0 = mem.ReadU8(c.A0 + 42u);
                                c.V0 = c.V0 + 252u;
                                mem.WriteU8(c.A0 + 42u, (byte)c.V0);
                            }
                            c.V1 = mem.ReadU8(c.A0 + 42u);
                            c.V0 = mem.ReadU8(c.A0 + 42u);
                            c.V1 = (uint)(c.V1 < 9u ? 1 : 0);
                            mem.WriteU8(c.A0 + 41u, (byte)c.V0);
                            mem.WriteU8(c.A0 + 40u, (byte)c.V0);
                            mem.WriteU8(c.A0 + 30u, (byte)c.V0);
                            mem.WriteU8(c.A0 + 29u, (byte)c.V0);
                            mem.WriteU8(c.A0 + 28u, (byte)c.V0);
                            // Checked after the decrement. Once +42 is below 9, byte +18 drops by
                            // 8 while it is at least 8, and is mirrored into +16, +17 and +4..+6.
                            // From 255 it stops at 7, and head byte +4 then ends the entity in
                            // step 2.
                            if (c.V1 != 0u) {
                                c.V0 = mem.ReadU8(c.A0 + 18u);
                                c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                                if (c.V0 == 0u) {
                                    c.V0 = mem.ReadU8(c.A0 + 18u);
                                    c.V0 = c.V0 + 248u;
                                    mem.WriteU8(c.A0 + 18u, (byte)c.V0);
                                }
                                c.V0 = mem.ReadU8(c.A0 + 18u);
                                mem.WriteU8(c.A0 + 17u, (byte)c.V0);
                                mem.WriteU8(c.A0 + 16u, (byte)c.V0);
                                mem.WriteU8(c.A0 + 6u, (byte)c.V0);
                                mem.WriteU8(c.A0 + 5u, (byte)c.V0);
                                mem.WriteU8(c.A0 + 4u, (byte)c.V0);
                            }
                        }

                        // Walks to the next node through the link word at offset 0 and stops at
                        // zero, as the fill loop does.
                        c.A0 = mem.ReadU32(c.A0);
                        if (c.A0 == 0u) {
                            break;
                        }
                        c.A1 = c.A1 + 1u;
                    }
                    c.A1 = c.A1 + 1u;
                }
            }

            // Restores RA and S0-S4 from the same slots the prologue used and pops the 48-byte
            // frame.
            c.RA = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }
    }
}
