/*
 * Runs a staged effect for the entity whose pointer arrives in A0, and also shifts a global table
 * of 16 entries by two offsets. In stage 0, BO4_EntityHitByIce gets a record index from a
 * dispatched call and seeds a linked chain of 52-byte records with random bytes. In stage 1 it
 * waits for a counter or one of several global conditions. In stage 2 it counts down 64 calls and
 * then hands the entity to a fixed routine. On every call that does not end the entity, it places
 * 24 records from a shape table, turned by the entity's angle at +0x1E, and steps each record
 * through its own sub-state. func_80121F14_bo4 adds A0 and A1 to the two leading words of each
 * entry. All state is shared through memory.
 */
namespace Recompiled {
    public static partial class SoTN_bo4 {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO4_EntityHitByIce(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // The memory interface is cast to the concrete type because the reads and writes below
            // use its typed accessors; passing any other IMemory implementation throws
            // InvalidCastException here.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            // Set only by the two paths that end the entity; when true, the per-record loop is
            // skipped and only the call at the bottom runs.
            bool destroy = false;
            // Holds 64-bit signed products; only the low 32 bits copied into LO are used
            // afterwards, and HI is filled but never read again here.
            long product;
            c.V0 = 0x80070000u;
            // Entity +0x2 and +0x6 are refreshed from two global halfwords on every call, before
            // any branch, so the record positions computed later always start from the current
            // values.
            c.V0 = a.ReadU16(c.V0 + 0x62DAu);
            // Reserves a 0x50-byte frame; S0 to S7, FP and RA are stored in it and restored at the
            // end, so the caller sees those registers unchanged.
            c.SP = c.SP - 0x50u;
            
            // S3 must be saved before it is overwritten with A0, the entity pointer used
            // throughout the method.
            a.WriteU32(c.SP + 0x34u, c.S3);
            c.S3 = c.A0;
            
            a.WriteU32(c.SP + 0x4Cu, c.RA);
            a.WriteU32(c.SP + 0x48u, c.FP);
            a.WriteU32(c.SP + 0x44u, c.S7);
            a.WriteU32(c.SP + 0x40u, c.S6);
            a.WriteU32(c.SP + 0x3Cu, c.S5);
            a.WriteU32(c.SP + 0x38u, c.S4);
            a.WriteU32(c.SP + 0x30u, c.S2);
            a.WriteU32(c.SP + 0x2Cu, c.S1);
            a.WriteU32(c.SP + 0x28u, c.S0);
            a.WriteU16(c.S3 + 0x2u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU16(c.V0 + 0x62DEu);
            a.WriteU16(c.S3 + 0x6u, (ushort)c.V0);
            // The flag at SP+0x18 starts as 1 when bit 16 of a global word is clear and 0 when it
            // is set; later code can only force it to 1. A nonzero flag advances stage 1 and lets
            // idle records start their countdown.
            c.V0 = 0x801D0000u;
            c.V0 = a.ReadU32(c.V0 + 0x4D7Cu);
            c.V1 = 0x10000u;
            c.V0 &= c.V1;
            c.V0 = ((c.V0 < 1u) ? 1u : 0u);
            a.WriteU32(c.SP + 0x18u, c.V0);
            // Entity +0x2C is the stage: 1 waits, 0 initialises, 2 counts down to removal, and any
            // larger value just runs the record loop.
            c.V1 = a.ReadU16(c.S3 + 0x2Cu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0) {
                c.V0 = ((c.V1 < 2)? 1u : 0u);
                // The countdown at +0x82 runs only while +0x80 is nonzero; stage 0 can set them to
                // 1 and 20, so the flag is then forced on the 20th stage-1 call. The <<16 test
                // looks only at the low 16 bits.
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 0x80u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S3 + 0x82u);
                    c.V0 = c.V0 - 0x1u;
                    a.WriteU16(c.S3 + 0x82u, (ushort)c.V0);
                    c.V0 = c.V0 << 0x10;
                    if (c.V0 == 0u) {
                        c.A3 = 0x1u;
                        a.WriteU32(c.SP + 0x18u, c.A3);
                    }
                }
                // A nonzero +0x7E, set in stage 0, arms two more triggers: either of bits 2 and 3
                // of one global word, or another global word equal to 0x5000B.
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 0x7Eu);
                if (c.V0 != 0u) {
                    c.V0 = 0x801D0000u;
                    c.V0 = a.ReadU32(c.V0 + 0x4D70u);
                    c.V0 = c.V0 & 0xCu;
                    if (c.V0 == 0u) {
                        c.V1 = 0x50000u;
                    } else {
                        c.V1 = 0x50000u;
                        c.A3 = 0x1u;
                        a.WriteU32(c.SP + 0x18u, c.A3);
                    }
                    c.V0 = 0x80070000u;
                    c.V0 = a.ReadU32(c.V0 + 0x6304u);
                    c.V1 = c.V1 | 0xBu;
                    if (c.V0 != c.V1) {
                        c.A3 = 0x1u;
                    } else {
                        c.A3 = 0x1u;
                        a.WriteU32(c.SP + 0x18u, c.A3);
                    }
                }
                // When any trigger fired, +0x7C gets 64 as the stage-2 countdown, a routine whose
                // address is read from a global pointer is dispatched with A0 = 0x69D, and the
                // stage moves to 2.
                c.A3 = a.ReadU32(c.SP + 0x18u);
                if (c.A3 == 0u) {
                    c.V0 = 0x40u;
                } else {
                    c.V0 = 0x40u;
                    a.WriteU16(c.S3 + 0x7Cu, (ushort)c.V0);
                    c.V0 = 0x80040000u;
                    c.V0 = a.ReadU32(c.V0 - 0x3824u);
                    c.A0 = 0x69Du;
                    c.RA = 0x801CE544u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S3 + 0x2Cu);
                    c.V0 = c.V0 + 0x1u;
                    a.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
                }
                // 0x80000 is half of 1<<20 and is added before each >>20 in the loop, so scaled
                // offsets round to the nearest integer instead of always rounding down.
                c.S4 = 0x80000u;
            } else {
                // Only stage value 0 can reach the inner branch here, because value 1 was taken
                // above.
                c.V0 = ((c.V1 < 2)? 1u : 0u);
                if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        // Stage 0 calls a routine read through a global pointer with A0 = 5 and A1
                        // = 0x18. The low 16 bits of its result, sign-extended, become the record
                        // index at +0x64, and -1 ends the entity at once.
                        c.A0 = 0x5u;
                        c.V0 = 0x80040000u;
                        c.V0 = a.ReadU32(c.V0 - 0x3848u);
                        c.A1 = 0x18u;
                        c.RA = 0x801CE334u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 0x10;
                        c.V0 = (uint)((int)c.V0 >> 0x10);
                        c.V1 = 0xFFFFFFFFu;
                        if (c.V0 == c.V1) {
                            a.WriteU32(c.S3 + 0x64u, c.V0);
                            destroy = true;
                        } else {
                            a.WriteU32(c.S3 + 0x64u, c.V0);
                            c.V1 = a.ReadU32(c.S3 + 0x64u);
                            c.V0 = 0x800000u;
                            a.WriteU32(c.S3 + 0x34u, c.V0);
                            // Multiplies the index by 52 using shifts: 2v+v = 3v, <<2 = 12v, +v =
                            // 13v, <<2 = 52v. So index 2 lands 104 bytes past the table base, one
                            // 0x34-byte record per index.
                            c.V0 = c.V1 << 0x1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 0x2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 0x2;
                            c.V1 = 0x80080000u;
                            c.V1 = c.V1 + 0x6FECu;
                            c.S1 = c.V0 + c.V1;
                            // Walks the chain through the word at +0 of each record until that
                            // word reads zero, seeding every record it visits.
                            if (c.S1 != 0u) {
                                do {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.RA = 0x801CE384u;
                                    // Each random byte goes to the same position in four slots 12
                                    // bytes apart (+0x4, +0x10, +0x1C, +0x28). Here the low nibble
                                    // ORed with 0x30 gives 0x30 to 0x3F, so rand 0x1234 gives
                                    // 0x34.
                                    SoTN_main.rand(c, m);
                                    c.V0 = c.V0 & 0xFu;
                                    c.V0 = c.V0 | 0x30u;
                                    a.WriteU8(c.S1 + 0x28u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x1Cu, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x10u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x4u, (byte)c.V0);
                                    c.RA = 0x801CE3A0u;
                                    SoTN_main.rand(c, m);
                                    // ORing in 0x80 sets the top bit, so these four bytes hold
                                    // 0x80 to 0xFF.
                                    c.V0 = c.V0 | 0x80u;
                                    a.WriteU8(c.S1 + 0x2Au, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x1Eu, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x12u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x6u, (byte)c.V0);
                                    c.RA = 0x801CE3B8u;
                                    SoTN_main.rand(c, m);
                                    // (rand & 0x1F) + 0x30 gives 0x30 to 0x4F; for example, rand
                                    // 0x2D gives 0x0D + 0x30 = 0x3D.
                                    c.V0 = c.V0 & 0x1Fu;
                                    c.V0 = c.V0 + 0x30u;
                                    a.WriteU8(c.S1 + 0x29u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x1Du, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x11u, (byte)c.V0);
                                    a.WriteU8(c.S1 + 0x5u, (byte)c.V0);
                                    c.RA = 0x801CE3D4u;
                                    SoTN_main.rand(c, m);
                                    c.V0 = c.V0 & 0x1u;
                                    // An odd random value leaves +0x32 at 0x35 and an even one
                                    // sets it to 0x15; both have bit 1 clear.
                                    if (c.V0 != 0u) {
                                        c.V0 = 0x35u;
                                    } else {
                                        c.V0 = 0x35u;
                                        c.V0 = 0x15u;
                                    }
                                    a.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                                    // +0x7 = 3 and +0x26 = a global halfword plus 2 are the same
                                    // for every record in the chain.
                                    c.V0 = 0x3u;
                                    a.WriteU8(c.S1 + 0x7u, (byte)c.V0);
                                    c.V0 = 0x80070000u;
                                    c.V0 = a.ReadU16(c.V0 + 0x62FCu);
                                    c.V0 = c.V0 + 0x2u;
                                    a.WriteU16(c.S1 + 0x26u, (ushort)c.V0);
                                    c.S1 = a.ReadU32(c.S1 + 0x0u);
                                } while (c.S1 != 0u);
                            }
                            // A0 keeps the address of a global word that is tested twice: once to
                            // arm the +0x7E trigger and again to choose the starting angle.
                            c.A0 = 0x80070000u;
                            c.A0 = c.A0 + 0x62E4u;
                            c.V0 = a.ReadU32(c.A0 + 0x0u);
                            if (c.V0 == 0u) {
                                c.V0 = 0x1u;
                            } else {
                                c.V0 = 0x1u;
                                a.WriteU16(c.S3 + 0x7Eu, (ushort)c.V0);
                            }
                            c.V1 = 0x80070000u;
                            // When another global halfword equals 0x11, the +0x80/+0x82 countdown
                            // of 20 calls replaces the +0x7E trigger, which is cleared.
                            c.V1 = a.ReadU16(c.V1 + 0x6304u);
                            c.V0 = 0x11u;
                            if (c.V1 != c.V0) {
                                c.V0 = 0x1u;
                            } else {
                                c.V0 = 0x1u;
                                a.WriteU16(c.S3 + 0x80u, (ushort)c.V0);
                                c.V0 = 0x14u;
                                a.WriteU16(c.S3 + 0x82u, (ushort)c.V0);
                                a.WriteU16(c.S3 + 0x7Eu, (ushort)0x0u);
                            }
                            // Picks the starting angle for +0x1E. If the tested word is nonzero, a
                            // third global selects 0x100 or -0x100, stored as 0xFF00. Otherwise a
                            // signed global word selects 0x80 when positive and 0xF80 when zero or
                            // negative.
                            c.V0 = a.ReadU32(c.A0 + 0x0u);
                            if (c.V0 != 0u) {
                                c.V0 = 0x80070000u;
                                c.V0 = a.ReadU16(c.V0 + 0x62ECu);
                                if (c.V0 != 0u) {
                                    c.V0 = 0x100u;
                                } else {
                                    c.V0 = 0x100u;
                                    c.V0 = 0xFFFFFF00u;
                                }
                            } else {
                                c.V0 = 0x80070000u;
                                c.V0 = a.ReadU32(c.V0 + 0x62E0u);
                                if ((int)c.V0 > 0) {
                                    c.V0 = 0x80u;
                                } else {
                                    c.V0 = 0x80u;
                                    c.V0 = 0xF80u;
                                }
                            }
                            a.WriteU16(c.S3 + 0x1Eu, (ushort)c.V0);
                            // The stage advances from 0 to 1 only after initialisation succeeded;
                            // the -1 case never reaches this point.
                            c.V0 = a.ReadU16(c.S3 + 0x2Cu);
                            c.V0 = c.V0 + 0x1u;
                            a.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
                            c.S4 = 0x80000u;
                        }
                    } else {
                        c.A0 = 0x5u;
                        c.S4 = 0x80000u;
                    }
                } else {
                    c.V0 = 0x2u;
                    // Stage 2 decrements +0x7C, which was set to 64 on entry, and ends the entity
                    // when its low 16 bits reach zero, that is, on the 64th stage-2 call.
                    if (c.V1 == c.V0) {
                        c.S4 = 0x80000u;
                        c.V0 = a.ReadU16(c.S3 + 0x7Cu);
                        c.V0 = c.V0 - 0x1u;
                        a.WriteU16(c.S3 + 0x7Cu, (ushort)c.V0);
                        c.V0 = c.V0 << 0x10;
                        if (c.V0 == 0u) {
                            destroy = true;
                        }
                    } else {
                        c.S4 = 0x80000u;
                    }
                }
            }
            if (destroy) {
                // Passes the entity pointer in A0 to a fixed routine; no record is updated on this
                // call.
                c.A0 = c.S3;
                c.RA = 0x801CE57Cu;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B9DD4u);
            } else {
                // Sets up the shape table. Each 12-byte row holds three pointers, read through FP
                // (+0), base plus S7 (+4) and the cursor kept at SP+0x20 (+8); all three advance
                // one row per record.
                c.A3 = 0x80180000u;
                c.A3 = c.A3 + 0x1DF8u;
                c.A3 = c.A3 + 0x8u;
                c.FP = 0x80180000u;
                c.FP = c.FP + 0x1DF8u;
                // S7 and the counter at SP+0x10 both start at zero; the counter stops the loop
                // after 24 records.
                c.S7 = 0x0u;
                a.WriteU32(c.SP + 0x10u, 0x0u);
                a.WriteU32(c.SP + 0x20u, c.A3);
                // S6 and S5 are the entity's freshly copied +0x2 and +0x6, the origin that every
                // computed offset is added to.
                c.S6 = a.ReadU16(c.S3 + 0x2u);
                c.V0 = a.ReadU32(c.S3 + 0x64u);
                c.S5 = a.ReadU16(c.S3 + 0x6u);
                // Uses the same 52-byte indexing as stage 0, starting from the record index kept
                // at +0x64.
                c.V1 = c.V0 << 0x1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 0x2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 0x2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6FECu;
                c.S1 = c.V1 + c.V0;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Records whose byte +0xC is 0 or 1 are repositioned on every call; once it
                    // reaches 2, their points are no longer recomputed and only drift in the block
                    // further down.
                    c.V0 = a.ReadU8(c.S1 + 0xCu);
                    c.S0 = a.ReadU32(c.FP + 0x0u);
                    c.V0 = ((c.V0 < 2u)? 1u : 0u);
                    if (c.V0 != 0u) {
                        // Each shape point is a pair of signed halfwords. (x*x + y*y) << 12 is
                        // passed to SquareRoot12 and its result is kept in S2 as the length; for
                        // the point (3,4), the argument is 25<<12.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x0u);
                        product = (long)((int)c.V0) * ((int)c.V0);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.A0 = c.LO;
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
                        product = (long)((int)c.V0) * ((int)c.V0);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.V0 = c.LO;
                        c.A0 += c.V0;
                        c.A0 = c.A0 << 0xC;
                        c.RA = 0x801CE614u;
                        SoTN_main.SquareRoot12(c, m);
                        // ratan2 receives the second halfword in A0 and the first in A1. The
                        // entity's +0x1E is added to its result and the sum is sign-extended from
                        // 16 bits, so 0x7F00 + 0x200 becomes -0x7F00.
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x0u);
                        c.S2 = c.V0;
                        c.RA = 0x801CE624u;
                        SoTN_main.ratan2(c, m);
                        c.S0 = a.ReadU16(c.S3 + 0x1Eu);
                        c.S0 += c.V0;
                        c.S0 = c.S0 << 0x10;
                        c.S0 = (uint)((int)c.S0 >> 0x10);
                        c.A0 = c.S0;
                        c.RA = 0x801CE640u;
                        SoTN_main.rcos(c, m);
                        // The rcos result is shifted right 4, multiplied by the length, rounded
                        // with S4 and shifted right 20, then added to S6. For example, a product
                        // of 0x180000 gives (0x180000+0x80000)>>20 = 2.
                        c.V0 = (uint)((int)c.V0 >> 0x4);
                        product = (long)((int)c.V0) * ((int)c.S2);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.A0 = c.S0;
                        c.S0 = c.LO;
                        c.S0 += c.S4;
                        c.S0 = (uint)((int)c.S0 >> 0x14);
                        c.RA = 0x801CE65Cu;
                        SoTN_main.rsin(c, m);
                        // The rsin result goes through the same scaling and is added to S5 to give
                        // the second coordinate.
                        c.V0 = (uint)((int)c.V0 >> 0x4);
                        product = (long)((int)c.V0) * ((int)c.S2);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.S0 = c.S6 + c.S0;
                        c.A3 = 0x80180000u;
                        c.A3 = c.A3 + 0x1DF8u;
                        // The first point is stored at +0x8/+0xA of the record.
                        a.WriteU16(c.S1 + 0x8u, (ushort)c.S0);
                        c.V0 = c.LO;
                        c.V0 += c.S4;
                        c.V0 = (uint)((int)c.V0 >> 0x14);
                        c.V0 = c.S5 + c.V0;
                        a.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                        // The second point comes from the row's +4 pointer and is stored at
                        // +0x14/+0x16.
                        c.V0 = c.A3 + c.S7;
                        c.S0 = a.ReadU32(c.V0 + 0x4u);
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x0u);
                        product = (long)((int)c.V0) * ((int)c.V0);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.A0 = c.LO;
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
                        product = (long)((int)c.V0) * ((int)c.V0);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.V0 = c.LO;
                        c.A0 += c.V0;
                        c.A0 = c.A0 << 0xC;
                        c.RA = 0x801CE6C0u;
                        SoTN_main.SquareRoot12(c, m);
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x0u);
                        c.S2 = c.V0;
                        c.RA = 0x801CE6D0u;
                        SoTN_main.ratan2(c, m);
                        c.S0 = a.ReadU16(c.S3 + 0x1Eu);
                        c.S0 += c.V0;
                        c.S0 = c.S0 << 0x10;
                        c.S0 = (uint)((int)c.S0 >> 0x10);
                        c.A0 = c.S0;
                        c.RA = 0x801CE6ECu;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 0x4);
                        product = (long)((int)c.V0) * ((int)c.S2);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.A0 = c.S0;
                        c.S0 = c.LO;
                        c.S0 += c.S4;
                        c.S0 = (uint)((int)c.S0 >> 0x14);
                        c.RA = 0x801CE708u;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 0x4);
                        product = (long)((int)c.V0) * ((int)c.S2);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.S0 = c.S6 + c.S0;
                        a.WriteU16(c.S1 + 0x14u, (ushort)c.S0);
                        c.V0 = c.LO;
                        c.V0 += c.S4;
                        c.V0 = (uint)((int)c.V0 >> 0x14);
                        c.V0 = c.S5 + c.V0;
                        a.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                        // The third point comes from the row's +8 pointer and is written twice, to
                        // +0x2C/+0x2E and to +0x20/+0x22.
                        c.A3 = a.ReadU32(c.SP + 0x20u);
                        c.S0 = a.ReadU32(c.A3 + 0x0u);
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x0u);
                        product = (long)((int)c.V0) * ((int)c.V0);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.A0 = c.LO;
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
                        product = (long)((int)c.V0) * ((int)c.V0);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.V0 = c.LO;
                        c.A0 += c.V0;
                        c.A0 = c.A0 << 0xC;
                        c.RA = 0x801CE768u;
                        SoTN_main.SquareRoot12(c, m);
                        c.A0 = (uint)(short)a.ReadU16(c.S0 + 0x2u);
                        c.A1 = (uint)(short)a.ReadU16(c.S0 + 0x0u);
                        c.S2 = c.V0;
                        c.RA = 0x801CE778u;
                        SoTN_main.ratan2(c, m);
                        c.S0 = a.ReadU16(c.S3 + 0x1Eu);
                        c.S0 += c.V0;
                        c.S0 = c.S0 << 0x10;
                        c.S0 = (uint)((int)c.S0 >> 0x10);
                        c.A0 = c.S0;
                        c.RA = 0x801CE794u;
                        SoTN_main.rcos(c, m);
                        c.V0 = (uint)((int)c.V0 >> 0x4);
                        product = (long)((int)c.V0) * ((int)c.S2);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.A0 = c.S0;
                        c.S0 = c.LO;
                        c.S0 += c.S4;
                        c.S0 = (uint)((int)c.S0 >> 0x14);
                        c.RA = 0x801CE7B0u;
                        SoTN_main.rsin(c, m);
                        c.V0 = (uint)((int)c.V0 >> 0x4);
                        product = (long)((int)c.V0) * ((int)c.S2);
                        c.LO = (uint)(int)(product);
                        c.HI = (uint)(int)(product >> 32);
                        c.S0 = c.S6 + c.S0;
                        a.WriteU16(c.S1 + 0x2Cu, (ushort)c.S0);
                        a.WriteU16(c.S1 + 0x20u, (ushort)c.S0);
                        c.V0 = c.LO;
                        c.V0 += c.S4;
                        c.V0 = (uint)((int)c.V0 >> 0x14);
                        c.V0 = c.S5 + c.V0;
                        a.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                        a.WriteU16(c.S1 + 0x22u, (ushort)c.V0);
                    }
                    // In sub-state 0 at +0xC, the record waits until the stage flag is set. It
                    // then becomes 1 with a countdown at +0xD of 1 to 16 calls; for example, rand
                    // 0x27 gives 7+1 = 8.
                    c.V0 = a.ReadU8(c.S1 + 0xCu);
                    if (c.V0 == 0u) {
                        c.A3 = a.ReadU32(c.SP + 0x18u);
                        if (c.A3 != 0u) {
                            c.V0 = a.ReadU8(c.S1 + 0xCu);
                            c.V0 = c.V0 + 0x1u;
                            a.WriteU8(c.S1 + 0xCu, (byte)c.V0);
                            c.RA = 0x801CE810u;
                            SoTN_main.rand(c, m);
                            c.V0 = c.V0 & 0xFu;
                            c.V0 = c.V0 + 0x1u;
                            a.WriteU8(c.S1 + 0xDu, (byte)c.V0);
                        }
                    }
                    // In sub-state 1 the countdown runs. When it hits zero, +0xD is reloaded with
                    // 32, +0x24 with 0xF0 and the sub-state becomes 2, which is re-read and
                    // handled in this same call.
                    c.V1 = a.ReadU8(c.S1 + 0xCu);
                    c.V0 = 0x1u;
                    if (c.V1 != c.V0) {
                        c.V0 = 0x2u;
                    } else {
                        c.V0 = 0x2u;
                        c.V0 = a.ReadU8(c.S1 + 0xDu);
                        c.V0 = c.V0 - 0x1u;
                        a.WriteU8(c.S1 + 0xDu, (byte)c.V0);
                        c.V0 = c.V0 & 0xFFu;
                        if (c.V0 != 0u) {
                            c.V0 = 0x20u;
                        } else {
                            c.V0 = 0x20u;
                            c.V1 = a.ReadU8(c.S1 + 0xCu);
                            a.WriteU8(c.S1 + 0xDu, (byte)c.V0);
                            c.V0 = 0xF0u;
                            a.WriteU8(c.S1 + 0x24u, (byte)c.V0);
                            c.V1 = c.V1 + 0x1u;
                            a.WriteU8(c.S1 + 0xCu, (byte)c.V1);
                        }
                        c.V1 = a.ReadU8(c.S1 + 0xCu);
                        c.V0 = 0x2u;
                    }
                    // In sub-state 2, +0x24 rises by 4 per call only while it lies outside 0x70 to
                    // 0xD0; the unsigned subtract makes that a single range test. It wraps from
                    // 0xFC to 0x00, so starting at 0xF0 it climbs to 0x70 and stays there.
                    if (c.V1 == c.V0) {
                        c.V1 = a.ReadU8(c.S1 + 0x24u);
                        c.V0 = c.V1 - 0x70u;
                        c.V0 = ((c.V0 < 0x61u)? 1u : 0u);
                        if (c.V0 != 0u) {
                            c.V0 = c.V1 + 0x4u;
                        } else {
                            c.V0 = c.V1 + 0x4u;
                            a.WriteU8(c.S1 + 0x24u, (byte)c.V0);
                        }
                        // The signed top nibble of +0x24 is added to the second coordinate of
                        // every point. For example, 0xF4 gives -1, 0x30 gives 3 and 0x70 gives 7,
                        // so the drift changes direction and then grows.
                        c.A0 = a.ReadU8(c.S1 + 0x24u);
                        c.V0 = a.ReadU16(c.S1 + 0xAu);
                        c.V1 = a.ReadU16(c.S1 + 0x22u);
                        c.A0 = c.A0 << 0x18;
                        c.A0 = (uint)((int)c.A0 >> 0x1C);
                        c.V0 = c.A0 + c.V0;
                        a.WriteU16(c.S1 + 0xAu, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S1 + 0x16u);
                        c.V1 = c.A0 + c.V1;
                        a.WriteU16(c.S1 + 0x22u, (ushort)c.V1);
                        c.V1 = a.ReadU16(c.S1 + 0x2Eu);
                        c.V0 = c.A0 + c.V0;
                        a.WriteU16(c.S1 + 0x16u, (ushort)c.V0);
                        c.V0 = a.ReadU8(c.S1 + 0x28u);
                        c.A0 += c.V1;
                        c.V0 = ((c.V0 < 0x4u)? 1u : 0u);
                        if (c.V0 == 0u) {
                            a.WriteU16(c.S1 + 0x2Eu, (ushort)c.A0);
                        } else {
                            a.WriteU16(c.S1 + 0x2Eu, (ushort)c.A0);
                            c.V0 = a.ReadU8(c.S1 + 0x28u);
                            c.V0 = c.V0 + 0xFCu;
                            a.WriteU8(c.S1 + 0x28u, (byte)c.V0);
                        }
                        c.V0 = a.ReadU8(c.S1 + 0x29u);
                        c.V0 = ((c.V0 < 0x4u)? 1u : 0u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU8(c.S1 + 0x29u);
                            c.V0 = c.V0 + 0xFCu;
                            a.WriteU8(c.S1 + 0x29u, (byte)c.V0);
                        }
                        c.V0 = a.ReadU8(c.S1 + 0x2Au);
                        c.V0 = ((c.V0 < 0x4u)? 1u : 0u);
                        if (c.V0 != 0u) {
                            c.V0 = a.ReadU8(c.S1 + 0x2Au);
                            c.V0 = c.V0 + 0xFCu;
                            a.WriteU8(c.S1 + 0x2Au, (byte)c.V0);
                        }
                        // The three bytes at +0x28, +0x29 and +0x2A are copied into the matching
                        // bytes of the other three slots, keeping all four in step as they were
                        // seeded in stage 0.
                        c.V0 = a.ReadU8(c.S1 + 0x28u);
                        c.A0 = a.ReadU8(c.S1 + 0x2Au);
                        c.A1 = a.ReadU8(c.S1 + 0x29u);
                        // +0xD counts the 32 calls of sub-state 2. Bit 1 of +0x32 is cleared on
                        // each call and bit 3 is set once the count reaches zero, so 0x35 becomes
                        // 0x3D.
                        c.V1 = a.ReadU8(c.S1 + 0xDu);
                        c.A2 = a.ReadU16(c.S1 + 0x32u);
                        c.V1 = c.V1 - 0x1u;
                        c.A2 = c.A2 & 0xFFFDu;
                        a.WriteU8(c.S1 + 0xDu, (byte)c.V1);
                        c.V1 = c.V1 & 0xFFu;
                        a.WriteU8(c.S1 + 0x1Cu, (byte)c.V0);
                        a.WriteU8(c.S1 + 0x10u, (byte)c.V0);
                        a.WriteU8(c.S1 + 0x4u, (byte)c.V0);
                        a.WriteU8(c.S1 + 0x1Eu, (byte)c.A0);
                        a.WriteU8(c.S1 + 0x12u, (byte)c.A0);
                        a.WriteU8(c.S1 + 0x6u, (byte)c.A0);
                        a.WriteU8(c.S1 + 0x1Du, (byte)c.A1);
                        a.WriteU8(c.S1 + 0x11u, (byte)c.A1);
                        a.WriteU8(c.S1 + 0x5u, (byte)c.A1);
                        if (c.V1 != 0u) {
                            a.WriteU16(c.S1 + 0x32u, (ushort)c.A2);
                        } else {
                            a.WriteU16(c.S1 + 0x32u, (ushort)c.A2);
                            c.V0 = a.ReadU16(c.S1 + 0x32u);
                            c.V0 = c.V0 | 0x8u;
                            a.WriteU16(c.S1 + 0x32u, (ushort)c.V0);
                        }
                    }
                    // FP, the row cursor at SP+0x20 and S7 all step 12 bytes to the next
                    // shape-table row, while S1 follows the record's +0 link.
                    c.FP = c.FP + 0xCu;
                    c.A3 = a.ReadU32(c.SP + 0x20u);
                    c.S1 = a.ReadU32(c.S1 + 0x0u);
                    c.A3 += 0xCu;
                    a.WriteU32(c.SP + 0x20u, c.A3);
                    c.A3 = a.ReadU32(c.SP + 0x10u);
                    c.S7 += 0xCu;
                    // The loop runs exactly 24 times without checking the link for zero, so the
                    // chain starting at the record indexed by +0x64 must hold at least 24 records.
                    c.A3 = c.A3 + 0x1u;
                    c.V0 = ((c.A3 < 0x18)? 1u : 0u);
                    if (c.V0 == 0u) {
                        break;
                    }
                    a.WriteU32(c.SP + 0x10u, c.A3);
                }
                a.WriteU32(c.SP + 0x10u, c.A3);
            }
            // Restores the registers saved in the prologue from the same slots and releases the
            // frame; both the removal path and the update path end here.
            c.RA = a.ReadU32(c.SP + 0x4Cu);
            c.FP = a.ReadU32(c.SP + 0x48u);
            c.S7 = a.ReadU32(c.SP + 0x44u);
            c.S6 = a.ReadU32(c.SP + 0x40u);
            c.S5 = a.ReadU32(c.SP + 0x3Cu);
            c.S4 = a.ReadU32(c.SP + 0x38u);
            c.S3 = a.ReadU32(c.SP + 0x34u);
            c.S2 = a.ReadU32(c.SP + 0x30u);
            c.S1 = a.ReadU32(c.SP + 0x2Cu);
            c.S0 = a.ReadU32(c.SP + 0x28u);
            c.SP = c.SP + 0x50u;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_80121F14_bo4(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // Adds A0 to the first word and A1 to the second word of each of 16 entries spaced
            // 0x14 bytes apart in a global table. For example, A0 = 5 turns a stored 100 into 105
            // in every entry. Sums wrap modulo 2^32, so negative offsets work as two's-complement
            // values.
            ZalriVel.Runtime.Memory.PSMemory a = (ZalriVel.Runtime.Memory.PSMemory)(object)m;
            c.A2 = 0x801D0000u;
            c.A2 = c.A2 + 0x3DA0u;
            c.A3 = 0x0u;
            c.V1 = c.A2 + 0x4u;
            
            // A3 counts entries. The loop breaks at 16 before V1 advances, so the step after the
            // loop leaves V1 four bytes past the final A2.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = a.ReadU32(c.A2 + 0x0u);
                c.A3 = c.A3 + 0x1u;
                c.V0 = c.A0 + c.V0;
                a.WriteU32(c.A2 + 0x0u, c.V0);
                c.V0 = a.ReadU32(c.V1 + 0x0u);
                c.A2 = c.A2 + 0x14u;
                c.V0 = c.A1 + c.V0;
                a.WriteU32(c.V1 + 0x0u, c.V0);
                c.V0 = ((c.A3 < 0x10)? 1u : 0u);
                
                if (c.V0 == 0u) {
                    break;
                }
                c.V1 = c.V1 + 0x14u;
            }
            c.V1 = c.V1 + 0x14u;
        }
    }
}
