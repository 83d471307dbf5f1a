/*
 * Four entity routines work through a CpuContext, whose register fields carry arguments, scratch
 * values and results, and a PSMemory view of one address space. func_801B8E0C and EntityMariaNZ0
 * each take an entity pointer in A0 and switch on the 16-bit step counter at offset 44 of that
 * entity. They move that counter forward with SetStep_nz0 calls or direct increments, and they
 * read and write fixed global words, most of all the bit-flag word at 2149384192 − 18636.
 * Random_nz0 advances a 32-bit seed and returns its top byte in V0. Update_nz0 runs a pre-hook and
 * calls Update_nz0_Impl only when that hook returns true.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_nz0
    {
        /// <summary>
        /// Runs one tick of a step machine on the entity in A0, keyed by the unsigned 16-bit step
        /// at offset 44. Step 0 sets up, step 1 waits on a global value, step 2 waits on flag bit
        /// 8192 and then destroys the entity, and any other step returns with no change. S0 holds
        /// the constant 1 throughout, so it is saved on entry and restored at L3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801B8E0C(CpuContext c, IMemory m)
        {
            // The cast requires the IMemory passed in to be a PSMemory; any other implementation
            // throws InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // Reserves a 24-byte frame with RA at SP+20 and S0 at SP+16; L3 reads both back before
            // releasing it, and every path ends there.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 20, c.RA);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.S0 = 1u;
            // Step 1 skips the else block and goes to the code after it; the comparison stored in
            // V0 here is overwritten there before it is read.
            if (c.V1 == c.S0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            }
            else {
                // Step 1 is already handled, so a nonzero step below 2 cannot occur here and only
                // step 0 falls into the setup below; step 2 goes to L1 and steps of 3 and up exit
                // through L3.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    if (c.V1 != 0) {
                        goto L3;
                    }
                }
                else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L3;
                    }
                    goto L1;
                }
                // Step 0: InitializeEntity_nz0 receives a fixed table address in A0 rather than
                // the entity pointer, and this method does not write the step at offset 44 on this
                // path.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3052u;
                c.RA = 2149289572u;
                InitializeEntity_nz0(c, m);
                c.A0 = 2147942400u;
                c.A0 = c.A0 + 12020u;
                c.V0 = 2147942400u;
                // Bit 4 of the word at 2147942400 + 12076 picks the value left in the word at
                // 2147942400 + 12020, whose address A0 now holds.
                c.V0 = mem.ReadU32(c.V0 + 12076);
                c.V1 = 32768u;
                c.At = 2147745792u;
                // Clears the global at 2147745792 − 14152 and sets the word at 2148073472 + 29696
                // to 1; step 2 later clears that second word, if nonzero, before destroying the
                // entity.
                mem.WriteU32(c.At - 14152, 0u);
                c.At = 2148073472u;
                mem.WriteU32(c.At + 29696, c.S0);
                c.V0 = c.V0 & 4;
                // Both branches store 32768 first and, when bit 4 is set, 2 overwrites it, so the
                // word ends as 2 with the bit set or 32768 with it clear.
                if (c.V0 == 0) {
                    mem.WriteU32(c.A0, c.V1);
                }
                else {
                    mem.WriteU32(c.A0, c.V1);
                    c.V0 = 2u;
                    mem.WriteU32(c.A0, c.V0);
                }
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12028, c.S0);
                goto L3;
            }
            // Step 1: the halfword at 2147942400 + 13274 is sign-extended, so a stored 0xFF00
            // reads as −256 and counts as below 176.
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274);
            c.V0 = (uint)((int)c.V0 < 176 ? 1 : 0);
            // Below 176 the word at +12020 is cleared and the step goes from 1 to 2 through the
            // 16-bit increment at offset 44.
            if (c.V0 != 0) {
                c.At = 2147942400u;
                mem.WriteU32(c.At + 12020, 0u);
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
            else {
                // At 176 or above the step stays at 1, and the word at +12020 ends as 32768 when
                // bit 4 of +12076 is clear, as 2 when that bit and bit 1 of the word at 2147745792
                // − 13928 are both set, or as 0 when only bit 4 is set.
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 + 12076);
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12020u;
                c.V0 = c.V0 & 4;
                if (c.V0 == 0) {
                    mem.WriteU32(c.V1, 0u);
                }
                else {
                    mem.WriteU32(c.V1, 0u);
                    c.V0 = 2147745792u;
                    c.V0 = mem.ReadU32(c.V0 - 13928);
                    c.V0 = c.V0 & 1;
                    if (c.V0 == 0) {
                        c.V0 = 2u;
                        goto L0;
                    }
                    c.V0 = 2u;
                    mem.WriteU32(c.V1, c.V0);
                    goto L0;
                }
                c.V0 = 32768u;
                mem.WriteU32(c.V1, c.V0);
            }
            // Both step 1 branches arrive here and reach L2 with V0 set to 1.
            L0:
            c.V0 = 1u;
            goto L2;
            // Step 2: until bit 8192 of the flag word at 2149384192 − 18636 is set, each call only
            // clears +12020 and sets +12028 to 1.
            L1:
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 - 18636);
            c.V0 = c.V0 & 8192;
            if (c.V0 == 0) {
                c.V0 = 1u;
            }
            else {
                // Once the bit is set, the global at 2147745792 − 14152 is set to 1, the word at
                // 2148073472 + 29696 is cleared if nonzero, and DestroyEntity_nz0 gets the entity
                // pointer still in A0 from entry.
                c.V0 = 1u;
                c.V1 = 2148073472u;
                c.V1 = c.V1 + 29696u;
                c.V0 = mem.ReadU32(c.V1);
                c.At = 2147745792u;
                mem.WriteU32(c.At - 14152, c.S0);
                if (c.V0 != 0) {
                    mem.WriteU32(c.V1, 0u);
                }
                c.RA = 2149289836u;
                DestroyEntity_nz0(c, m);
                // V0 is set again after the call so that L2 stores 1 to +12028.
                c.V0 = 1u;
            }
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12020, 0u);
            L2:
            c.At = 2147942400u;
            mem.WriteU32(c.At + 12028, c.V0);
            // Restores RA and S0 from the frame and releases it.
            L3:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Drives the entity in A0, kept in S0, through a step sequence keyed by the halfword at
        /// offset 44. While the word at 2149384192 − 18812 is nonzero, any step below 12 gets
        /// SetStep_nz0 with 12. Most steps animate with a fixed table and then wait, either for a
        /// bit in the flag word at 2149384192 − 18636 or for the signed halfword at offset 2 to
        /// reach a threshold after MoveEntity_nz0. This method sets bits 1, 2 and 4096 of that word
        /// and only reads bits 4 through 2048.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityMariaNZ0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 - 18812);
            // Builds a 32-byte frame with S0 at SP+16, S1 at SP+20 and RA at SP+24; L18 restores
            // all three.
            c.SP = c.SP - 32u;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 24, c.RA);
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 20, c.S1);
            }
            else {
                mem.WriteU32(c.SP + 20, c.S1);
                c.V0 = mem.ReadU16(c.S0 + 44);
                // The compare is unsigned, so a step of 65535 counts as at or above 12 and only
                // steps 0 to 11 are redirected.
                c.V0 = (uint)(c.V0 < 12 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V1 = 2149384192u;
                    c.V1 = mem.ReadU32(c.V1 - 18636);
                    // Bit 1 of the flag word is set before the redirect; when the bit is already
                    // set the store is skipped, since it would write the same value.
                    c.V0 = c.V1 & 1;
                    if (c.V0 != 0) {
                        c.V0 = c.V1 | 1u;
                    }
                    else {
                        c.V0 = c.V1 | 1u;
                        c.At = 2149384192u;
                        mem.WriteU32(c.At - 18636, c.V0);
                    }
                    c.A0 = 12u;
                    c.RA = 2149289968u;
                    SetStep_nz0(c, m);
                }
            }
            // The step is read again after any SetStep_nz0 call above, so a redirected entity runs
            // the block for its new step in this same call; steps of 16 or more skip every block
            // and go straight to the exit.
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V1 < 16 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                // The step indexes a table of 4-byte entries at 2149253120 + 1768, so step 3 reads
                // offset 1768 + 12 = 1780. The entry is matched against sixteen fixed values, each
                // tied to one label below; an entry that matches none goes to Dispatcher.Call and
                // the method returns at once.
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At + 1768);
                uint _rimSw20 = c.V0;if (_rimSw20 <= 2149290668) { if (_rimSw20 <= 2149290380) { if (_rimSw20 <= 2149290072) { if (_rimSw20 == 2149290012) { goto L0; } if (_rimSw20 == 2149290072) { goto L1; } } else { if (_rimSw20 == 2149290340) { goto L2; } if (_rimSw20 == 2149290380) { goto L4; } } } else if (_rimSw20 <= 2149290540) { if (_rimSw20 == 2149290456) { goto L5; } if (_rimSw20 == 2149290540) { goto L6; } } else { if (_rimSw20 == 2149290612) { goto L7; } if (_rimSw20 == 2149290668) { goto L8; } } } else if (_rimSw20 <= 2149290892) { if (_rimSw20 <= 2149290780) { if (_rimSw20 == 2149290724) { goto L9; } if (_rimSw20 == 2149290780) { goto L10; } } else { if (_rimSw20 == 2149290836) { goto L11; } if (_rimSw20 == 2149290892) { goto L12; } } } else if (_rimSw20 <= 2149291004) { if (_rimSw20 == 2149290948) { goto L13; } if (_rimSw20 == 2149291004) { goto L14; } } else { if (_rimSw20 == 2149291064) { goto L15; } if (_rimSw20 == 2149291144) { goto L17; } }
                Dispatcher.Call(c, m, c.V0);
                return;

                // InitializeEntity_nz0 gets a fixed table address, then fixed values go to the
                // halfwords at offsets 84, 86, 90, 22 and 2. Only the low 16 bits of each constant
                // are stored, so 4294967280 lands as 0xFFF0, which the signed reads of offset 2
                // see as −16.
                L0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3052u;
                c.RA = 2149290028u;
                InitializeEntity_nz0(c, m);
                c.V0 = 4294934543u;
                mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = 1u;
                mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                c.V0 = 72u;
                mem.WriteU16(c.S0 + 90, (ushort)c.V0);
                c.V0 = 567u;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 4294967280u;
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                goto L18;
                L1:
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 4;
                if (c.V0 == 0) {
                    c.A0 = 1602u;
                    goto L18;
                }
                // With the bit set, a function pointer read from the word at 2147745792 − 14248 is
                // called through Dispatcher.Call with 1602, 96 and 4294967290 in A0, A1 and A2.
                c.A0 = 1602u;
                c.A1 = 96u;
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14248);
                c.A2 = 4294967290u;
                c.RA = 2149290120u;
                Dispatcher.Call(c, m, c.V0);
                // The index read from 2148007936 − 16068 is scaled by 52: ×2, then +1 gives ×3,
                // <<2 gives ×12, +1 gives ×13 and <<2 gives ×52. Index 2 becomes byte offset 104
                // into the 52-byte records at 2148007936 + 28652, while S1 points at a fixed
                // structure at 2148007936 − 16168.
                c.V1 = 2148007936u;
                c.V1 = mem.ReadU32(c.V1 - 16068);
                c.S1 = 2148007936u;
                c.S1 = c.S1 - 16168u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.V1 = c.V0 + c.V1;
                // The record address is zero only if the sum wraps, and then the list walk is
                // skipped.
                if (c.V1 == 0) {
                    c.A0 = 0u;
                }
                else {
                    c.A0 = 0u;
                    c.A2 = 1u;
                    c.A1 = 2u;
                    // Walks a linked list from the record, following the word at offset 0 of each
                    // node until a zero link, with A0 counting nodes. Node 0 always has bit 8
                    // (mask 65527) cleared at offset 50, node 1 only when bit 256 of this entity's
                    // halfword at offset 48 is clear, node 2 only when that bit is set, and later
                    // nodes stay as they are.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        if (c.A0 == c.A2) {
                            c.V0 = mem.ReadU16(c.S0 + 48);
                            c.V0 = c.V0 & 256;
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16(c.V1 + 50);
                                c.V0 = c.V0 & 65527;
                                mem.WriteU16(c.V1 + 50, (ushort)c.V0);
                            }
                        }
                        if (c.A0 == c.A1) {
                            c.V0 = mem.ReadU16(c.S0 + 48);
                            c.V0 = c.V0 & 256;
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU16(c.V1 + 50);
                                c.V0 = c.V0 & 65527;
                                mem.WriteU16(c.V1 + 50, (ushort)c.V0);
                            }
                        }
                        if (c.A0 == 0) {
                            c.V0 = mem.ReadU16(c.V1 + 50);
                            c.V0 = c.V0 & 65527;
                            mem.WriteU16(c.V1 + 50, (ushort)c.V0);
                        }
                        c.V1 = mem.ReadU32(c.V1);
                        if (c.V1 == 0) {
                            break;
                        }
                        c.A0 = c.A0 + 1u;
                    }
                    c.A0 = c.A0 + 1u;
                }
                // Advances the step at offset 44 of the structure in S1 and zeroes its halfword at
                // 86, then reaches L3 with this entity's step plus one, so both counters move in
                // the same call.
                c.V0 = mem.ReadU16(c.S1 + 44);
                mem.WriteU16(c.S1 + 86, (ushort)0);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1u;
                goto L3;
                L2:
                c.V1 = 2148007936u;
                c.V1 = mem.ReadU16(c.V1 - 16124);
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    c.V1 = 49152u;
                    goto L18;
                }
                c.V1 = 49152u;
                c.V0 = mem.ReadU16(c.S0 + 44);
                mem.WriteU32(c.S0 + 8, c.V1);
                c.V0 = c.V0 + 1u;
                // Shared tail that stores the new step in V0 as a halfword, so 65535 + 1 wraps to
                // 0.
                L3:
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto L18;
                L4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5236u;
                c.A1 = c.S0;
                c.RA = 2149290396u;
                AnimateEntity_nz0(c, m);
                c.RA = 2149290404u;
                MoveEntity_nz0(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 5u;
                    goto L18;
                }
                c.V0 = 5u;
                c.At = 2148007936u;
                mem.WriteU16(c.At - 16124, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 2u;
                goto L16;
                L5:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5236u;
                c.A1 = c.S0;
                c.RA = 2149290472u;
                AnimateEntity_nz0(c, m);
                c.RA = 2149290480u;
                MoveEntity_nz0(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.V0 = (uint)((int)c.V0 < 81 ? 1 : 0);
                if (c.V0 != 0) {
                    goto L18;
                }
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 | 1u;
                c.At = 2149384192u;
                mem.WriteU32(c.At - 18636, c.V0);
                c.A0 = 5u;
                c.RA = 2149290532u;
                SetStep_nz0(c, m);
                mem.WriteU32(c.S0 + 8, 0u);
                goto L18;
                L6:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5264u;
                c.A1 = c.S0;
                c.RA = 2149290556u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 8;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 6u;
                c.RA = 2149290588u;
                SetStep_nz0(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5280u;
                c.A1 = c.S0;
                c.RA = 2149290604u;
                AnimateEntity_nz0(c, m);
                goto L18;
                L7:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5280u;
                c.A1 = c.S0;
                c.RA = 2149290628u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 16;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 7u;
                c.RA = 2149290660u;
                SetStep_nz0(c, m);
                goto L18;
                L8:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5308u;
                c.A1 = c.S0;
                c.RA = 2149290684u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 32;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 8u;
                c.RA = 2149290716u;
                SetStep_nz0(c, m);
                goto L18;
                L9:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5320u;
                c.A1 = c.S0;
                c.RA = 2149290740u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 64;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 9u;
                c.RA = 2149290772u;
                SetStep_nz0(c, m);
                goto L18;
                L10:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5352u;
                c.A1 = c.S0;
                c.RA = 2149290796u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 128;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 10u;
                c.RA = 2149290828u;
                SetStep_nz0(c, m);
                goto L18;
                L11:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5368u;
                c.A1 = c.S0;
                c.RA = 2149290852u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 256;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 11u;
                c.RA = 2149290884u;
                SetStep_nz0(c, m);
                goto L18;
                L12:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5392u;
                c.A1 = c.S0;
                c.RA = 2149290908u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 512;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 12u;
                c.RA = 2149290940u;
                SetStep_nz0(c, m);
                goto L18;
                L13:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5404u;
                c.A1 = c.S0;
                c.RA = 2149290964u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 1024;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 13u;
                c.RA = 2149290996u;
                SetStep_nz0(c, m);
                goto L18;
                L14:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5424u;
                c.A1 = c.S0;
                c.RA = 2149291020u;
                AnimateEntity_nz0(c, m);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V0 = c.V0 & 2048;
                if (c.V0 == 0) {
                    goto L18;
                }
                c.A0 = 14u;
                c.RA = 2149291052u;
                SetStep_nz0(c, m);
                // Along with the step change, this block stores 49152 to the word at offset 8, as
                // the block waiting for halfword value 3 does.
                c.V0 = 49152u;
                mem.WriteU32(c.S0 + 8, c.V0);
                goto L18;
                L15:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5432u;
                c.A1 = c.S0;
                c.RA = 2149291080u;
                AnimateEntity_nz0(c, m);
                c.RA = 2149291088u;
                MoveEntity_nz0(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.V0 = (uint)((int)c.V0 < 225 ? 1 : 0);
                if (c.V0 != 0) {
                    goto L18;
                }
                c.V1 = mem.ReadU16(c.S0 + 44);
                c.V0 = 2149384192u;
                c.V0 = mem.ReadU32(c.V0 - 18636);
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 | 4096u;
                // Shared tail for the blocks that add a flag bit, with V0 holding the whole
                // updated flag word and V1 the new step.
                L16:
                c.At = 2149384192u;
                mem.WriteU32(c.At - 18636, c.V0);
                mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                goto L18;
                L17:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5432u;
                c.A1 = c.S0;
                c.RA = 2149291160u;
                AnimateEntity_nz0(c, m);
                c.RA = 2149291168u;
                MoveEntity_nz0(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.V0 = (uint)((int)c.V0 < 273 ? 1 : 0);
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 2149291196u;
                    DestroyEntity_nz0(c, m);
                }
            }
            // Restores S0, S1 and RA and releases the 32-byte frame.
            L18:
            c.RA = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32u;
        }
        /// <summary>
        /// Advances the 32-bit seed at 2148073472 + 30904 as seed × 16843009 + 1, wrapping modulo
        /// 2^32. It multiplies by 257 with a shift and add, then adds that product shifted left 16,
        /// a further ×65537. The new seed is stored and its top 8 bits are returned in V0, from 0
        /// to 255. Seed 1 becomes 16843010 and returns 1, and seed 0 becomes 1 and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Random_nz0(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2148073472u;
            c.V1 = mem.ReadU32(c.V1 + 30904);
            c.V0 = c.V1 << 8;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + 1u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 30904, c.V0);
            // Only V0 carries the result; V1 is left holding the shifted term.
            c.V0 = c.V0 >> 24;
        }
        /// <summary>
        /// Runs the WidescreenPatch.UpdateWide pre-hook through PreHook.Run; a false result skips
        /// Update_nz0_Impl for this call, and true runs it with the same context and memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Update_nz0(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
                return;
            }
            Update_nz0_Impl(c, m);
        }
    }
}
