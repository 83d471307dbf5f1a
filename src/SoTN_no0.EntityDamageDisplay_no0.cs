/*
 * Drives an on-screen number entity and spawns entities from layout records.
 * EntityDamageDisplay_no0 is a state machine that runs one step per call on the entity at A0. Its
 * setup step splits a value into decimal digits, then asks a routine reached through a function
 * pointer for a linked list of 52-byte records and fills them with glyph values. Its second step
 * animates those records from a countdown until DestroyEntity_no0 frees the entity.
 * CreateEntityWhenInVerticalRange_no0_Impl checks a layout record's y against a window around a
 * global halfword and, depending on the top three bits of its flags halfword, passes a slot from
 * an array of 188-byte entities to CreateEntityFromLayout_no0, which resets the slot and copies
 * layout fields into it. Both range entry points first run a PreHook and skip their body when it
 * returns false.
 */
namespace Recompiled
{
    using global::System;
    using global::ZalriVel.Runtime.Memory;
    using global::ZalriVel.Runtime.Context;
    using global::ZalriVel.Runtime.Dispatch;
    using global::ZalriVel.Runtime;

    public static partial class SoTN_no0
    {
        
        /// <summary>
        /// Runs one step of the entity at A0, chosen by the halfword at +44: 0 builds the display,
        /// 1 animates it, and any other value changes nothing. S0 holds the entity and S1 the
        /// halfword from +48 (flag bits 14–15 over a 14-bit value). S2 holds the address of the
        /// counter at +126. These three and RA are saved in a 32-byte frame and restored before the
        /// single return.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_no0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {

            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            	/* sw s0, 0x0010(sp) */
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            	/* sw ra, 0x001C(sp) */
            mem.WriteU32(c.SP + 24, c.S2);
            	/* sw s2, 0x0018(sp) */
            mem.WriteU32(c.SP + 20, c.S1);
            	/* sw s1, 0x0014(sp) */
            c.V0 = mem.ReadU16(c.S0 + 136);
            	/* lhu v0, 0x0088(s0) */
            c.V1 = 4293918720;
            	/* lui v1, 0xFFF0 */
            if (c.V0 != 0) {
                // When the halfword at +136 is nonzero, the words at +0 and +4 are refreshed on
                // each call from two consecutive globals. Adding the preloaded 0xFFF00000 to the
                // second word subtracts 0x100000. That lowers its upper halfword, which is read as
                // +6 elsewhere, by 16 and leaves the lower halfword unchanged.
                c.V0 = 2147942400;
                	/* lui v0, 0x8008 */
                c.V0 = mem.ReadU32(c.V0 + 13272);
                	/* lw v0, 0x33D8(v0) */
                mem.WriteU32(c.S0 + 0, c.V0);
                	/* sw v0, 0x0000(s0) */
                c.V0 = 2147942400;
                	/* lui v0, 0x8008 */
                c.V0 = mem.ReadU32(c.V0 + 13276);
                	/* lw v0, 0x33DC(v0) */
                c.V0 = c.V0 + c.V1;
                	/* addu v0, v0, v1 */
                mem.WriteU32(c.S0 + 4, c.V0);
                	/* sw v0, 0x0004(s0) */
            }
            // V0 is preloaded with 1 so the else-if further down tests for step 1.
            c.V1 = mem.ReadU16(c.S0 + 44);
            c.V0 = 1;
            if (c.V1 == 0) {
                // The halfword at +46 counts setup attempts. When it reaches 9 the entity is
                // destroyed, so the list request below is tried on the calls where it holds 0
                // through 8.
                c.V1 = mem.ReadU16(c.S0 + 46);
                c.V0 = 9;
                if (c.V1 == c.V0) {
                    c.A0 = c.S0;
                    c.RA = 2149339408;
                    DestroyEntity_no0(c, m);
                }
                else {
                    // S2 keeps the address of the shown-digit counter at +126 so the later digit
                    // steps and the fill loop can read and bump it directly.
                    c.S1 = mem.ReadU16(c.S0 + 48);
                    c.S2 = c.S0 + 126;
                    // Only the first attempt (+46 == 0) calls InitializeEntity_no0 and computes
                    // digits. Later attempts reuse the counters at +124/+126 and the digit bytes
                    // already stored, and only retry the list request.
                    if (c.V1 == 0) {
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 2840;
                        c.RA = 2149338476;
                        InitializeEntity_no0(c, m);
                        c.V1 = c.S1 & 65535;
                        c.V0 = 49152;
                        // +44 is forced back to 0 here, so the entity stays in setup until a list
                        // request succeeds.
                        mem.WriteU16(c.S0 + 44, 0);
                        // A value of exactly 0xC000 in +48 (both flag bits, zero magnitude) adds
                        // one to the record count at +124 and computes no digits.
                        if (c.V1 == c.V0) {
                            c.V0 = mem.ReadU16(c.S0 + 124);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                        }
                        else {
                            // The magnitude is the low 14 bits of +48 (0–16383). The high word of
                            // its product with 0x10624DD3, shifted right by 6, is magnitude /
                            // 1000. The shift-and-add chain below rebuilds 1000 × quotient (31×4 =
                            // 124, +1 = 125, ×8 = 1000), so T0 becomes the remainder. Example:
                            // 1234 gives quotient 1 and T0 = 234.
                            c.V0 = 274857984;
                            c.V0 = c.V0 | 19923;
                            c.A2 = c.S1 & 16383;
                            ulong product = (ulong)c.A2 * c.V0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V0 = c.HI;
                            c.A0 = c.V0 >> 6;
                            c.A1 = c.A0 & 65535;
                            // A nonzero thousands digit adds one to both the record count at +124
                            // and the shown-digit count at +126.
                            if (c.A1 != 0) {
                                c.V0 = mem.ReadU16(c.S0 + 124);
                                c.V1 = mem.ReadU16(c.S0 + 126);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 126, (ushort)c.V1);
                            }
                            c.V0 = c.A1 << 5;
                            c.V0 = c.V0 - c.A1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 3;
                            c.T0 = c.A2 - c.V0;
                            // Hundreds use the same scheme. The high word of the product with
                            // 0x51EB851F, shifted right by 5, is T0 / 100. The chain 3, 24, 25,
                            // 100 times the quotient leaves the tens-and-ones remainder in T0. For
                            // 234 this stores 2 at +129 and leaves 34.
                            c.V1 = 1374355456;
                            c.V1 = c.V1 | 34079;
                            c.V0 = c.T0 & 65535;
                            product = (ulong)c.V0 * c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            // The thousands quotient is stored as a byte at +128. The fill loop
                            // reads the digit bytes at +128 through +131 in that order.
                            mem.WriteU8(c.S0 + 128, (byte)c.A0);
                            c.V0 = c.HI;
                            c.A0 = c.V0 >> 5;
                            c.V0 = c.A0 & 65535;
                            // A zero hundreds digit is still counted when +126 is already nonzero,
                            // so zeros inside a number are kept and leading zeros are skipped.
                            // With both counters starting at 0, 1034 counts four digits and 34
                            // counts two.
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16(c.S0 + 126);
                            }
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU16(c.S0 + 124);
                                c.V1 = mem.ReadU16(c.S0 + 126);
                                c.V0 = c.V0 + 1;
                                c.V1 = c.V1 + 1;
                                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                                mem.WriteU16(c.S0 + 126, (ushort)c.V1);
                            }
                            c.V1 = c.A0 & 65535;
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 3;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.T0 = c.T0 - c.V0;
                            // Tens: the high word of the product with 0xCCCCCCCD, shifted right by
                            // 3, is T0 / 10, and the 5×, 10× chain rebuilds the multiple. For 34
                            // this stores 3 at +130 and leaves 4 in T0 for +131.
                            c.V1 = 3435921408;
                            c.V1 = c.V1 | 52429;
                            c.V0 = c.T0 & 65535;
                            product = (ulong)c.V0 * c.V1;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            mem.WriteU8(c.S0 + 129, (byte)c.A0);
                            c.V0 = c.HI;
                            c.A0 = c.V0 >> 3;
                            c.V0 = c.A0 & 65535;
                            // This is the same leading-zero test as for hundreds, reading +126
                            // through S2.
                            if (c.V0 == 0) {
                                c.V0 = mem.ReadU16(c.S2);
                            }
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU16(c.S0 + 124);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S2);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S2, (ushort)c.V0);
                            }
                            // The ones digit is counted unconditionally, so even a zero magnitude
                            // yields one digit. Both +124 and +126 rise by one here.
                            c.V0 = mem.ReadU16(c.S0 + 124);
                            c.V1 = c.A0 & 65535;
                            mem.WriteU8(c.S0 + 130, (byte)c.A0);
                            c.V0 = c.V0 + 1;
                            mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                            c.V0 = c.V1 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 1;
                            c.T0 = c.T0 - c.V0;
                            c.V1 = mem.ReadU16(c.S2);
                            c.V0 = c.S1 & 16384;
                            c.V1 = c.V1 + 1;
                            mem.WriteU16(c.S2, (ushort)c.V1);
                            mem.WriteU8(c.S0 + 131, (byte)c.T0);
                            // Bit 14 of +48 adds one record at +124 without adding a digit at
                            // +126. That record is the header filled on the first pass of the loop
                            // below.
                            if (c.V0 != 0) {
                                c.V0 = mem.ReadU16(c.S0 + 124);
                                c.V0 = c.V0 + 1;
                                mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                            }
                        }
                    }
                    // Calls the routine whose address is read from a global word, with A0 = 4 and
                    // A1 = the record count from +124. Its result, sign-extended from 16 bits, is
                    // a record index. A zero result skips the fill, so +44 stays 0 and the next
                    // call retries.
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14408);
                    c.A1 = mem.ReadU16(c.S0 + 124);
                    c.A0 = 4;
                    c.RA = 2149338868;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)((int)c.V0 >> 16);
                    // Index × 52 (shifts give 3, 12, 13, 52) added to a table base gives the first
                    // record in A3; index 2, for example, starts 104 bytes in. The index is kept
                    // at +100 so step 1 can find the same list again.
                    c.V0 = c.A0 << 1;
                    if (c.A0 != 0) {
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.A3 = c.V0 + c.V1;
                        c.T2 = 0;
                        c.V0 = mem.ReadU32(c.S0 + 52);
                        // Bit 23 (0x800000) of the word at +52 is set once a list has been
                        // obtained.
                        c.V1 = 8388608;
                        mem.WriteU32(c.S0 + 100, c.A0);
                        c.A0 = 4;
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.S0 + 52, c.V0);
                        c.V1 = mem.ReadU16(c.S2);
                        c.V0 = mem.ReadU16(c.S2);
                        // A0 starts at 4 minus the shown-digit count, so +128 + A0 lands on the
                        // first shown digit; a count of 2 starts at +130. T0, the first x offset,
                        // starts at −2 × count and grows by 4 per digit, giving −4 then 0 for two
                        // digits.
                        c.A0 = c.A0 - c.V1;
                        c.V0 = c.V0 << 1;
                        c.T0 = 0 - c.V0;
                        // Records are linked through the word at offset 0 of each one.
                        // FinishPrimitive advances A3, and the loop ends when that link is zero.
                        // T2 is zero on entry, so the first pass always takes the header branch.
                        if (c.A3 != 0) {
                            c.T5 = c.S1 & 49152;
                            c.T1 = 74;
                            c.A2 = 82;
                            c.T3 = 5;
                            // T4 is −16, written to +18 as the y offset of every record that gets
                            // one.
                            c.T4 = 4294967280;
                            c.V1 = c.S1 & 16384;
                            c.V0 = c.T2 & 65535;
                            do {
                                Interrupts.Poll(c, m);
                                // Digit branch, taken once T2 is nonzero. It writes the x/y
                                // offsets and the half extents step 1 uses: 23 and 0 without bit
                                // 14, 3 and 5 with it. It then reads the digit byte selected by
                                // A0.
                                if (c.V0 != 0) {
                                    c.V0 = 49152;
                                    mem.WriteU16(c.A3 + 16, (ushort)c.T0);
                                    mem.WriteU16(c.A3 + 18, (ushort)c.T4);
                                    if (c.V1 == 0) {
                                        c.V0 = 23;
                                        mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                                        mem.WriteU16(c.A3 + 30, 0);
                                    }
                                    else {
                                        c.V0 = 3;
                                        mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                                        mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                                    }
                                    c.V0 = c.A0 & 65535;
                                    c.V0 = c.S0 + c.V0;
                                    c.V0 = mem.ReadU8(c.V0 + 128);
                                    // Digit d maps to byte values 8d+24 and 8d+30 in the four byte
                                    // pairs; 9, for example, gives 96 and 102. Zero gets 104 and
                                    // 110, the same values d = 10 would give.
                                    if (c.V0 != 0) {
                                        c.V0 = c.V0 << 3;
                                        c.A1 = c.V0 + 24;
                                        c.V0 = c.V0 + 30;
                                        mem.WriteU8(c.A3 + 36, (byte)c.A1);
                                        mem.WriteU8(c.A3 + 12, (byte)c.A1);
                                    }
                                    else {
                                        c.V0 = 104;
                                        mem.WriteU8(c.A3 + 36, (byte)c.V0);
                                        mem.WriteU8(c.A3 + 12, (byte)c.V0);
                                        c.V0 = 110;
                                    }
                                    mem.WriteU8(c.A3 + 48, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 24, (byte)c.V0);
                                    // After each digit the x offset moves 4 and A0 moves to the
                                    // next digit byte. The second bytes of the pairs are 64 and 73
                                    // for every digit.
                                    c.T0 = c.T0 + 4;
                                    c.A0 = c.A0 + 1;
                                    c.V0 = 64;
                                    mem.WriteU8(c.A3 + 25, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 13, (byte)c.V0);
                                    c.V0 = 73;
                                    mem.WriteU8(c.A3 + 49, (byte)c.V0);
                                    mem.WriteU8(c.A3 + 37, (byte)c.V0);
                                    FinishPrimitive();
                                }
                                else {
                                    // Header branch, taken on the first pass only (T2 becomes 1).
                                    // With both flag bits set it fills the record with fixed
                                    // values and a zero x offset. With bit 14 alone it uses
                                    // another fixed set. Otherwise it writes nothing and does not
                                    // advance A3, so the next pass puts the first digit into this
                                    // same record.
                                    c.V0 = 49152;
                                    c.T2 = c.T2 + 1;
                                    if (c.T5 == c.V0) {
                                        c.V0 = 67;
                                        mem.WriteU8(c.A3 + 36, (byte)c.V0);
                                        mem.WriteU8(c.A3 + 12, (byte)c.V0);
                                        c.V0 = 89;
                                        mem.WriteU8(c.A3 + 48, (byte)c.V0);
                                        mem.WriteU8(c.A3 + 24, (byte)c.V0);
                                        c.V0 = 11;
                                        mem.WriteU8(c.A3 + 25, (byte)c.T1);
                                        mem.WriteU8(c.A3 + 13, (byte)c.T1);
                                        mem.WriteU8(c.A3 + 49, (byte)c.A2);
                                        mem.WriteU8(c.A3 + 37, (byte)c.A2);
                                        mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                                        mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                                        mem.WriteU16(c.A3 + 16, 0);
                                        mem.WriteU16(c.A3 + 18, (ushort)c.T4);
                                        FinishPrimitive();
                                    }
                                    else {
                                        c.V0 = 32;
                                        if (c.V1 != 0) {
                                            mem.WriteU8(c.A3 + 36, (byte)c.V0);
                                            mem.WriteU8(c.A3 + 12, (byte)c.V0);
                                            c.V0 = 66;
                                            mem.WriteU8(c.A3 + 48, (byte)c.V0);
                                            mem.WriteU8(c.A3 + 24, (byte)c.V0);
                                            c.V0 = 17;
                                            mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                                            c.V0 = 4294967272;
                                            mem.WriteU8(c.A3 + 25, (byte)c.T1);
                                            mem.WriteU8(c.A3 + 13, (byte)c.T1);
                                            mem.WriteU8(c.A3 + 49, (byte)c.A2);
                                            mem.WriteU8(c.A3 + 37, (byte)c.A2);
                                            mem.WriteU16(c.A3 + 30, (ushort)c.T3);
                                            mem.WriteU16(c.A3 + 16, 0);
                                            mem.WriteU16(c.A3 + 18, (ushort)c.V0);
                                            FinishPrimitive();
                                        }
                                    }
                                }
                                // V0 is reloaded from T2 for the branch test on the next pass.
                                c.V0 = c.T2 & 65535;
                            } while (c.A3 != 0);
                        }
                        // After the fill, +46 is cleared and the countdown at +132 is set to 64.
                        // +44 is advanced to 1, so the next call runs the animation step.
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V1 = 64;
                        mem.WriteU16(c.S0 + 46, 0);
                        mem.WriteU16(c.S0 + 132, (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    // Counts this attempt; after a successful fill it turns the 0 just written
                    // into 1.
                    c.V0 = mem.ReadU16(c.S0 + 46);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 46, (ushort)c.V0);
                }
            }
            else if (c.V1 == c.V0) {
                // Adding 0xFFFF and keeping 16 bits decrements the countdown at +132. When it
                // reaches 0 the entity is destroyed, so a start of 64 gives 63 animated calls. A0
                // keeps the unmasked sum, whose low bit equals the new countdown's parity.
                c.V0 = 65535;
                c.V1 = mem.ReadU16(c.S0 + 132);
                c.A0 = c.V1 + c.V0;
                c.V0 = c.A0;
                mem.WriteU16(c.S0 + 132, (ushort)c.V0);
                c.V0 = c.V0 & 65535;
                if (c.V0 == 0) {
                    c.A0 = c.S0;
                    c.RA = 2149339408;
                    DestroyEntity_no0(c, m);
                }
                else {
                    // The first record is recomputed from the index at +100 with the same 52-byte
                    // stride as in setup.
                    c.V1 = mem.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936;
                    c.V1 = c.V1 + 28652;
                    c.A3 = c.V0 + c.V1;
                    // Bits 15 and 14 of +48 become 4 and 2 in V1. Combined with the countdown
                    // parity and doubled, they index a halfword table, so T0 alternates between
                    // two entries on successive calls and is written to +14 of each record. With
                    // bit 14 only and an odd countdown, the index is (2|1)×2 = 6 bytes.
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.A0 & 1;
                    c.V1 = c.V1 >> 13;
                    c.V1 = c.V1 & 6;
                    c.V0 = c.V1 | c.V0;
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.T0 = mem.ReadU16(c.At + 5400);
                    c.V0 = 4;
                    // Bit 14 set (V1 of 2 or 6) takes this scaling branch; bit 15 alone or no flag
                    // bits take the else branch.
                    if (c.V1 != 0 && c.V1 != c.V0) {
                        if (c.A3 != 0) {
                            c.T1 = 65535;
                            do {
                                Interrupts.Poll(c, m);
                                c.V1 = mem.ReadU16(c.S0 + 132);
                                // Countdown values 63 to 60 grow both half extents by one per
                                // call. Values 59 to 56 shrink them by one, because T1 = 0xFFFF
                                // wraps to −1 in 16 bits. Below 56 they stay fixed, so a digit's
                                // 3×5 goes to 7×9 and back to 3×5.
                                c.V0 = (uint)(c.V1 < 60 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU16(c.A3 + 28);
                                    c.V1 = mem.ReadU16(c.A3 + 30);
                                    c.V0 = c.V0 + 1;
                                    c.V1 = c.V1 + 1;
                                    mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                                    mem.WriteU16(c.A3 + 30, (ushort)c.V1);
                                }
                                else {
                                    c.V0 = (uint)(c.V1 < 56 ? 1 : 0);
                                    if (c.V0 == 0) {
                                        c.V0 = mem.ReadU16(c.A3 + 28);
                                        c.V1 = mem.ReadU16(c.A3 + 30);
                                        c.V0 = c.V0 + c.T1;
                                        c.V1 = c.V1 + c.T1;
                                        mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                                        mem.WriteU16(c.A3 + 30, (ushort)c.V1);
                                    }
                                }
                                // Corners are rebuilt each call from the entity position (+2, +6)
                                // plus the record offsets (+16, +18). x − w goes to +8 and +32, x
                                // + w to +20 and +44, y − h to +10 and +22, and y + h to +34 and
                                // +46.
                                c.V1 = mem.ReadU16(c.S0 + 2);
                                c.A2 = mem.ReadU16(c.S0 + 6);
                                c.V0 = mem.ReadU16(c.A3 + 16);
                                c.A1 = mem.ReadU16(c.A3 + 28);
                                c.A0 = mem.ReadU16(c.A3 + 28);
                                c.V1 = c.V1 + c.V0;
                                c.A1 = c.V1 - c.A1;
                                c.A0 = c.A0 + c.V1;
                                c.V0 = mem.ReadU16(c.A3 + 18);
                                c.V1 = mem.ReadU16(c.A3 + 30);
                                mem.WriteU16(c.A3 + 14, (ushort)c.T0);
                                mem.WriteU16(c.A3 + 32, (ushort)c.A1);
                                mem.WriteU16(c.A3 + 8, (ushort)c.A1);
                                mem.WriteU16(c.A3 + 44, (ushort)c.A0);
                                mem.WriteU16(c.A3 + 20, (ushort)c.A0);
                                c.A2 = c.A2 + c.V0;
                                c.V0 = mem.ReadU16(c.A3 + 30);
                                c.V1 = c.V1 + c.A2;
                                mem.WriteU16(c.A3 + 46, (ushort)c.V1);
                                mem.WriteU16(c.A3 + 34, (ushort)c.V1);
                                c.V0 = c.A2 - c.V0;
                                mem.WriteU16(c.A3 + 22, (ushort)c.V0);
                                mem.WriteU16(c.A3 + 10, (ushort)c.V0);
                                // The halfword at +50 becomes 19 for the last five countdown
                                // values (5 to 1) and 2 otherwise.
                                c.V0 = mem.ReadU16(c.S0 + 132);
                                c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.V0 = 19;
                                }
                                else {
                                    c.V0 = 2;
                                }
                                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                                c.A3 = mem.ReadU32(c.A3);
                            } while (c.A3 != 0);
                        }
                        // When +136 is zero, the word at +4 drops by 0x8000 per call, which lowers
                        // the halfword at +6 by one every two calls.
                        c.V0 = mem.ReadU16(c.S0 + 136);
                        if (c.V0 == 0) {
                            c.V0 = mem.ReadU32(c.S0 + 4);
                            c.V1 = 4294934528;
                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S0 + 4, c.V0);
                        }
                    }
                    else {
                        // The x half extent shrinks by one per call down to 3, and the y half
                        // extent grows by one per call up to 10.
                        if (c.A3 != 0) {
                            do {
                                Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU16(c.A3 + 28);
                                c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
                                if (c.V0 == 0) {
                                    c.V0 = mem.ReadU16(c.A3 + 28);
                                    c.V0 = c.V0 - 1;
                                    mem.WriteU16(c.A3 + 28, (ushort)c.V0);
                                }
                                c.V0 = mem.ReadU16(c.A3 + 30);
                                c.V0 = (uint)(c.V0 < 10 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.V0 = mem.ReadU16(c.A3 + 30);
                                    c.V0 = c.V0 + 1;
                                    mem.WriteU16(c.A3 + 30, (ushort)c.V0);
                                }
                                // The y at +10/+22 is y − h + 5 and pairs with x ± w at +8/+20.
                                // The y at +34/+46 is y + 5 and pairs with x ± 3 at +32/+44. With
                                // h = 10 the two edges are 10 apart.
                                c.A1 = mem.ReadU16(c.S0 + 2);
                                c.A0 = mem.ReadU16(c.S0 + 6);
                                c.V1 = mem.ReadU16(c.A3 + 18);
                                c.V0 = mem.ReadU16(c.A3 + 30);
                                c.A2 = mem.ReadU16(c.A3 + 30);
                                mem.WriteU16(c.A3 + 14, (ushort)c.T0);
                                c.A0 = c.A0 + c.V1;
                                c.V0 = c.V0 - 5;
                                c.A0 = c.A0 - c.V0;
                                c.A2 = c.A2 + c.A0;
                                c.V0 = mem.ReadU16(c.A3 + 16);
                                c.V1 = mem.ReadU16(c.A3 + 28);
                                mem.WriteU16(c.A3 + 22, (ushort)c.A0);
                                mem.WriteU16(c.A3 + 10, (ushort)c.A0);
                                mem.WriteU16(c.A3 + 46, (ushort)c.A2);
                                mem.WriteU16(c.A3 + 34, (ushort)c.A2);
                                c.A1 = c.A1 + c.V0;
                                c.V0 = mem.ReadU16(c.A3 + 28);
                                c.V1 = c.A1 + c.V1;
                                mem.WriteU16(c.A3 + 20, (ushort)c.V1);
                                c.V0 = c.A1 - c.V0;
                                mem.WriteU16(c.A3 + 8, (ushort)c.V0);
                                c.V0 = c.A1 - 3;
                                c.A1 = c.A1 + 3;
                                mem.WriteU16(c.A3 + 32, (ushort)c.V0);
                                mem.WriteU16(c.A3 + 44, (ushort)c.A1);
                                c.V0 = mem.ReadU16(c.S0 + 132);
                                c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
                                if (c.V0 != 0) {
                                    c.V0 = 19;
                                }
                                else {
                                    c.V0 = 2;
                                }
                                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                                c.A3 = mem.ReadU32(c.A3);
                            } while (c.A3 != 0);
                        }
                        // In this branch +4 is lowered by 0x8000 on every call, whatever +136
                        // holds.
                        c.V0 = mem.ReadU32(c.S0 + 4);
                        c.V1 = 4294934528;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S0 + 4, c.V0);
                    }
                }
            }
            else {
                // Any step value other than 0 or 1 returns with the entity untouched.
                c.V0 = 65535;
            }
            c.RA = mem.ReadU32(c.SP + 28);
            	/* lw ra, 0x001C(sp) */
            c.S2 = mem.ReadU32(c.SP + 24);
            	/* lw s2, 0x0018(sp) */
            c.S1 = mem.ReadU32(c.SP + 20);
            	/* lw s1, 0x0014(sp) */
            c.S0 = mem.ReadU32(c.SP + 16);
            	/* lw s0, 0x0010(sp) */
            c.SP = c.SP + 32;
            return;

            // Shared tail for each record filled in the setup loop. It writes fixed halfwords at
            // +26, +38 and +50, then follows the link at offset 0 so the next pass fills the next
            // record. As a local function it works on the enclosing c, mem and A3.
            void FinishPrimitive() {
                c.V0 = 26;
                mem.WriteU16(c.A3 + 26, (ushort)c.V0);
                c.V0 = 504;
                mem.WriteU16(c.A3 + 38, (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16(c.A3 + 50, (ushort)c.V0);
                c.A3 = mem.ReadU32(c.A3);
            }
        }
    
        /// <summary>
        /// Resets the entity at A0 with DestroyEntity_no0, then fills it from the layout record at
        /// A1. The low 10 bits of layout +4 become the id at +38, which also selects a 4-byte table
        /// entry copied to +40; bits 10–12 go to +104. Positions at +2 and +6 are the layout
        /// coordinates minus two global halfwords. +48 copies layout +8 and +50 takes the high byte
        /// of layout +6. Flags 0x1C05, for example, give id 5 and 7 at +104.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_no0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {

            var mem = (PSMemory)m;
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 16, c.S0);
            	/* sw s0, 0x0010(sp) */
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.S1);
            	/* sw s1, 0x0014(sp) */
            mem.WriteU32(c.SP + 24, c.RA);
            	/* sw ra, 0x0018(sp) */
            c.S1 = c.A1;
            // The reset runs before any field is written, and S0/S1 are callee-saved, so the
            // entity and layout pointers are still valid after it.
            c.RA = 2149340052;
            DestroyEntity_no0(c, m);
            c.V0 = mem.ReadU16(c.S1 + 4);
            	/* lhu v0, 0x0004(s1) */
            c.V0 = c.V0 & 1023;
            	/* andi v0, v0, 0x3FF */
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            	/* sh v0, 0x0026(s0) */
            c.V0 = mem.ReadU16(c.S0 + 38);
            	/* lhu v0, 0x0026(s0) */
            c.V0 = c.V0 << 2;
            	/* sll v0, v0, 2 */
            c.At = 2149056512;
            	/* lui at, 0x8014 */
            c.At = c.At + c.V0;
            	/* addu at, at, v0 */
            c.V0 = mem.ReadU32(c.At + 2332);
            	/* lw v0, 0x091C(at) */
            mem.WriteU32(c.S0 + 40, c.V0);
            	/* sw v0, 0x0028(s0) */
            c.V0 = mem.ReadU16(c.S1 + 0);
            	/* lhu v0, 0x0000(s1) */
            c.V1 = 2147942400;
            	/* lui v1, 0x8008 */
            c.V1 = mem.ReadU16(c.V1 + 12430);
            	/* lhu v1, 0x308E(v1) */
            c.V0 = c.V0 - c.V1;
            	/* subu v0, v0, v1 */
            mem.WriteU16(c.S0 + 2, (ushort)c.V0);
            	/* sh v0, 0x0002(s0) */
            c.V0 = mem.ReadU16(c.S1 + 2);
            	/* lhu v0, 0x0002(s1) */
            c.V1 = 2147942400;
            	/* lui v1, 0x8008 */
            c.V1 = mem.ReadU16(c.V1 + 12434);
            	/* lhu v1, 0x3092(v1) */
            c.V0 = c.V0 - c.V1;
            	/* subu v0, v0, v1 */
            mem.WriteU16(c.S0 + 6, (ushort)c.V0);
            	/* sh v0, 0x0006(s0) */
            c.V0 = mem.ReadU16(c.S1 + 8);
            	/* lhu v0, 0x0008(s1) */
            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
            	/* sh v0, 0x0030(s0) */
            c.V0 = mem.ReadU16(c.S1 + 6);
            	/* lhu v0, 0x0006(s1) */
            c.V0 = c.V0 >> 8;
            	/* srl v0, v0, 8 */
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            	/* sh v0, 0x0032(s0) */
            c.V0 = mem.ReadU16(c.S1 + 4);
            	/* lhu v0, 0x0004(s1) */
            c.V0 = c.V0 >> 10;
            	/* srl v0, v0, 10 */
            c.V0 = c.V0 & 7;
            	/* andi v0, v0, 0x7 */
            mem.WriteU16(c.S0 + 104, (ushort)c.V0);
            	/* sh v0, 0x0068(s0) */
            c.RA = mem.ReadU32(c.SP + 24);
            	/* lw ra, 0x0018(sp) */
            c.S1 = mem.ReadU32(c.SP + 20);
            	/* lw s1, 0x0014(sp) */
            c.S0 = mem.ReadU32(c.SP + 16);
            	/* lw s0, 0x0010(sp) */
            c.SP = c.SP + 32;
            return;
        }
        
        /// <summary>
        /// Runs the widescreen pre-hook through PreHook.Run and returns at once when it reports
        /// false; otherwise the body in the _Impl method runs with the same registers.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_no0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
                return;
            }

            CreateEntityWhenInVerticalRange_no0_Impl(c, m);
        }

        /// <summary>
        /// Builds a window from 64 below to 288 above a global halfword, the same one
        /// CreateEntityFromLayout_no0 subtracts for +6. It then considers the layout record at A0
        /// only when its signed y at +2 lies inside that window, inclusive at both ends. RA is kept
        /// in a 24-byte frame across the possible call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_no0_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {

            var mem = (PSMemory)m;
            c.SP = c.SP - 24;
            c.V1 = 2147942400;
            	/* lui v1, 0x8008 */
            c.V1 = mem.ReadU16(c.V1 + 12434);
            	/* lhu v1, 0x3092(v1) */
            c.A1 = c.A0;
            	/* addu a1, a0, zero */
            mem.WriteU32(c.SP + 16, c.RA);
            	/* sw ra, 0x0010(sp) */
            c.V0 = c.V1 - 64;
            	/* addiu v0, v1, -0x40 */
            c.A0 = c.V0;
            	/* addu a0, v0, zero */
            c.V0 = c.V0 << 16;
            	/* sll v0, v0, 16 */
            c.A2 = c.V1 + 288;
            	/* addiu a2, v1, 0x0120 */
            if ((int)c.V0 < 0) {
                // A lower bound that is negative as a 16-bit value is clamped to 0. A base of 30
                // gives −34, clamped to 0, while a base of 100 gives a window of 36 to 388.
                c.A0 = 0;
                	/* addu a0, zero, zero */
            }
            // The layout y is sign-extended and compared signed; a y below the lower bound ends
            // the call here.
            c.V1 = (uint)(short)mem.ReadU16(c.A1 + 2);
            	/* lh v1, 0x0002(a1) */
            c.V0 = c.A0 << 16;
            	/* sll v0, a0, 16 */
            c.V0 = (uint)((int)c.V0 >> 16);
            	/* sra v0, v0, 16 */
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            	/* slt v0, v1, v0 */
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
            }
            else {
                c.V0 = c.A2 << 16;
                	/* sll v0, a2, 16 */
                c.V0 = (uint)((int)c.V0 >> 16);
                	/* sra v0, v0, 16 */
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                	/* slt v0, v0, v1 */
                if (c.V0 == 0) {
                    // The top three bits of layout +4 choose the mode. 0 creates only into a slot
                    // whose halfword at +38 is zero, and 0xA000 creates unconditionally. 0x2000,
                    // 0x4000, 0x6000, 0x8000, 0xC000 and 0xE000 create nothing.
                    c.V0 = mem.ReadU16(c.A1 + 4);
                    	/* lhu v0, 0x0004(a1) */
                    c.V1 = c.V0 & 57344;
                    	/* andi v1, v0, 0xE000 */
                    c.V0 = 32768;
                    if (c.V1 == c.V0) {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    }
                    else {
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0) {
                            if (c.V1 == 0) {
                                // The slot is the layout byte at +6 times 188 (shifts give 3, 48,
                                // 47, 188) past the array base; byte 3 selects offset 564.
                                // CreateEntityFromLayout_no0 stores the id at +38, so a nonzero id
                                // there blocks creation in this mode.
                                c.V1 = mem.ReadU8(c.A1 + 6);
                                	/* lbu v1, 0x0006(a1) */
                                c.V0 = c.V1 << 1;
                                	/* sll v0, v1, 1 */
                                c.V0 = c.V0 + c.V1;
                                	/* addu v0, v0, v1 */
                                c.V0 = c.V0 << 4;
                                	/* sll v0, v0, 4 */
                                c.V0 = c.V0 - c.V1;
                                	/* subu v0, v0, v1 */
                                c.V0 = c.V0 << 2;
                                	/* sll v0, v0, 2 */
                                c.V1 = 2147942400;
                                	/* lui v1, 0x8008 */
                                c.V1 = c.V1 + 25304;
                                	/* addiu v1, v1, 0x62D8 */
                                c.A0 = c.V0 + c.V1;
                                	/* addu a0, v0, v1 */
                                c.V0 = mem.ReadU16(c.A0 + 38);
                                	/* lhu v0, 0x0026(a0) */
                                if (c.V0 == 0) {
                                    // A0 holds the slot and A1 still holds the layout record,
                                    // matching CreateEntityFromLayout_no0's arguments.
                                    c.RA = 2149340484;
                                    CreateEntityFromLayout_no0(c, m);
                                }
                            }
                        }
                        else {
                            c.V0 = 40960;
                            if (c.V1 == c.V0) {
                                // Mode 0xA000 computes the same slot address but skips the +38
                                // check, so an occupied slot is reset and refilled.
                                c.V0 = mem.ReadU8(c.A1 + 6);
                                	/* lbu v0, 0x0006(a1) */
                                c.A0 = c.V0 << 1;
                                	/* sll a0, v0, 1 */
                                c.A0 = c.A0 + c.V0;
                                	/* addu a0, a0, v0 */
                                c.A0 = c.A0 << 4;
                                	/* sll a0, a0, 4 */
                                c.A0 = c.A0 - c.V0;
                                	/* subu a0, a0, v0 */
                                c.A0 = c.A0 << 2;
                                	/* sll a0, a0, 2 */
                                c.V0 = 2147942400;
                                	/* lui v0, 0x8008 */
                                c.V0 = c.V0 + 25304;
                                	/* addiu v0, v0, 0x62D8 */
                                c.A0 = c.A0 + c.V0;
                                	/* addu a0, a0, v0 */
                                c.RA = 2149340484;
                                CreateEntityFromLayout_no0(c, m);
                            }
                        }
                    }
                }
            }
            // Restores RA and drops the frame on every path, including those that create nothing.
            c.RA = mem.ReadU32(c.SP + 16);
            	/* lw ra, 0x0010(sp) */
            c.SP = c.SP + 24;
            return;
        }

        /// <summary>
        /// Follows the vertical wrapper's pattern with its own pre-hook, calling
        /// CreateEntityWhenInHorizontalRange_no0_Impl only when PreHook.Run returns true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_no0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            if (!PreHook.Run(WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
                return;
            }

            CreateEntityWhenInHorizontalRange_no0_Impl(c, m);
        }
        
    }
}
