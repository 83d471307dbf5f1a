/*
 * Runs two per-call entity handlers that share one record layout: halfword +44 is the state, +2
 * and +6 are x and y, +20 is a facing flag, +30 is an angle, and +8 and +12 are velocity words.
 * func_801AF448 steps its entity through setup, repeated launches with a growing +12, a timed
 * walk, an eight-piece burst that ends in self-destruction, and a counter editor. Its setup fills
 * the four 188-byte slots after the entity with linked records. func_801AF9E8_rlib places a record
 * from its index at +48 and the record 188 * (index + 1) bytes below it. Both functions save
 * registers in a stack frame, branch on +44 and leave through one shared restore block.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_rlib {
        /// <summary>
        /// Updates one entity; A0 is the record and stays in S2. +44 selects the path: 0 sets up
        /// and falls into 1, 1 launches or lands, 2 walks on a countdown, 3 spawns fragments and
        /// destroys the entity, 255 edits +86, and any other value returns untouched.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AF448(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            // Reserves a 96-byte frame. RA and S0-S7 are stored at +56..+88, and the area from +16
            // up is the output buffer that the indirect probe calls fill.
            c.SP = c.SP - 96;
            a.WriteU32((c.SP + 64), c.S2);
            c.S2 = c.A0;
            a.WriteU32((c.SP + 88), c.RA);
            a.WriteU32((c.SP + 84), c.S7);
            a.WriteU32((c.SP + 80), c.S6);
            a.WriteU32((c.SP + 76), c.S5);
            a.WriteU32((c.SP + 72), c.S4);
            a.WriteU32((c.SP + 68), c.S3);
            a.WriteU32((c.SP + 60), c.S1);
            a.WriteU32((c.SP + 56), c.S0);
            // Bit 0x100 of the word at +52 forces state 3. Unless +44 already holds 3,
            // func_801A6BB8 is called with 3, and +44 is read again because the call may have
            // changed it.
            c.V0 = a.ReadU32((c.S2 + 52));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                c.V1 = a.ReadU16((c.S2 + 44));
                if (c.V1 == c.V0) {
                    c.V0 = 2;
                    goto L0;
                }
                c.V0 = 2;
                c.A0 = 3;
                // RA is loaded before each call. The caller's RA is saved in the frame and
                // restored at the exit, so these values matter only to the callees.
                c.RA = 2149250208u;
                func_801A6BB8(c, m);
            }
            c.V1 = a.ReadU16((c.S2 + 44));
            c.V0 = 2;
            // Dispatches on V1 (+44): 2 runs the block after this if/else, 0 goes to L1, 1 to L2,
            // 3 to L6, 255 to L7, and every other value goes straight to the exit.
            L0:
            if (c.V1 == c.V0) {
                c.V0 = ((int)(c.V1) < (int)(3)) ? 1u : 0u;
            } else {
                c.V0 = ((int)(c.V1) < (int)(3)) ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        c.V0 = 1;
                        goto L1;
                    }
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L8;
                    }
                    goto L2;
                }
                c.V0 = 3;
                if (c.V1 == c.V0) {
                    c.V0 = 255;
                    goto L6;
                }
                c.V0 = 255;
                if (c.V1 != c.V0) {
                    goto L8;
                }
                goto L7;
                L1:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1684;
                c.S1 = 12;
                c.RA = 2149250300u;
                RLIB_InitializeEntity(c, m);
                c.V0 = 4;
                a.WriteU8((c.S2 + 25), (byte)(c.V0));
                c.V0 = 2;
                a.WriteU16((c.S2 + 86), (ushort)(c.V0));
                c.V0 = 8;
                c.S0 = 4294967290;
                a.WriteU8((c.S2 + 70), (byte)(c.S1));
                a.WriteU8((c.S2 + 71), (byte)(c.V0));
                a.WriteU16((c.S2 + 18), (ushort)(c.S0));
                c.RA = 2149250340u;
                // One call in 16 (low four random bits all zero) sets bit 0 of +48. Any nonzero
                // +48, whether set here or already present, takes the short path below instead of
                // spawning.
                Random_rlib(c, m);
                c.V0 = c.V0 & 15;
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16((c.S2 + 48));
                    c.V0 = c.V0 | 1;
                    a.WriteU16((c.S2 + 48), (ushort)(c.V0));
                }
                c.V0 = a.ReadU16((c.S2 + 48));
                // Short path: sets +86 to 7 and +70/+71 to 9 and 12, rewrites +18, decrements +22
                // and returns without entering state 1.
                if (c.V0 == 0) {
                    c.V0 = 7;
                } else {
                    c.V0 = 7;
                    c.V1 = a.ReadU16((c.S2 + 22));
                    a.WriteU16((c.S2 + 86), (ushort)(c.V0));
                    c.V0 = 9;
                    a.WriteU8((c.S2 + 70), (byte)(c.V0));
                    a.WriteU8((c.S2 + 71), (byte)(c.S1));
                    a.WriteU16((c.S2 + 18), (ushort)(c.S0));
                    c.V1 = c.V1 - 1;
                    a.WriteU16((c.S2 + 22), (ushort)(c.V1));
                    goto L8;
                }
                // Fills the 188-byte slots at +188, +376, +564 and +752. Each goes through the
                // call at 2149208652 with A0 = 37 and this entity as A1, then receives its index
                // 0..3 at +48, this entity at +92 and the slot before it at +96, so slot 0 links
                // back to this entity.
                c.S0 = c.S2 + 188;
                c.S4 = 0;
                c.S1 = c.S2 + 280;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 37;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149250448u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
                    // S1 runs 92 bytes ahead of S0, so S1 - 44 is the new record's +48, S1 is its
                    // +92 and S1 + 4 is its +96.
                    a.WriteU16((c.S1 - 44), (ushort)(c.S4));
                    c.S4 = c.S4 + 1;
                    c.V0 = c.S0 - 188;
                    a.WriteU32((c.S1 + 4), c.V0);
                    a.WriteU32(c.S1, c.S2);
                    c.S1 = c.S1 + 188;
                    c.V0 = ((int)(c.S4) < (int)(4)) ? 1u : 0u;
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S0 = c.S0 + 188;
                } while (true);
                c.S0 = c.S0 + 188;
                // This entity's +96 points at the last slot (+752 = 4 * 188). Control then falls
                // into state 1 without writing +44.
                c.V0 = c.S2 + 752;
                a.WriteU32((c.S2 + 96), c.V0);
                // State 1 branches on sub-state +46: 0 launches, 1 is airborne, and any other
                // value returns.
                L2:
                c.V1 = a.ReadU16((c.S2 + 46));
                if (c.V1 == 0) {
                    c.V0 = 4294770688u;
                } else {
                    c.V0 = 4294770688u;
                    c.V0 = 1;
                    if (c.V1 != c.V0) {
                        goto L8;
                    }
                    goto L3;
                }
                // Launch sets +12 to 0xFFFD8000. It sets +8 to 0xFFFE8000 when facing flag +20 is
                // 0 and to 0x00018000 otherwise, so the horizontal sign follows +20. +46 becomes 1
                // and the airborne step runs in the same call.
                c.V1 = a.ReadU16((c.S2 + 20));
                c.V0 = c.V0 | 32768;
                a.WriteU32((c.S2 + 12), c.V0);
                if (c.V1 == 0) {
                    c.V0 = 4294836224u;
                } else {
                    c.V0 = 4294836224u;
                    c.V0 = 65536;
                }
                c.V0 = c.V0 | 32768;
                a.WriteU32((c.S2 + 8), c.V0);
                c.V0 = a.ReadU16((c.S2 + 46));
                c.V0 = c.V0 + 1;
                a.WriteU16((c.S2 + 46), (ushort)(c.V0));
                L3:
                c.RA = 2149250584u;
                func_801A632C(c, m);
                c.V0 = a.ReadU32((c.S2 + 12));
                c.V0 = c.V0 + 8192;
                if ((int)(c.V0) <= 0) {
                    a.WriteU32((c.S2 + 12), c.V0);
                } else {
                    a.WriteU32((c.S2 + 12), c.V0);
                    c.A0 = c.S2 + 30;
                    c.A1 = 256;
                    c.A2 = 8;
                    goto L4;
                }
                c.A0 = c.S2 + 30;
                c.A1 = 4294967040u;
                c.A2 = 16;
                L4:
                c.RA = 2149250640u;
                func_801AF3C8(c, m);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                // S0 holds the address of a function pointer. It is called with the signed x, with
                // y plus 48 (later plus 40), with A2 = SP + 16 as the output buffer and with A3 =
                // 0. Only bit 0 of the first output word is tested.
                c.S0 = 2147745792u;
                c.S0 = c.S0 - 14404;
                c.A0 = (uint)(short)a.ReadU16((c.S2 + 2));
                c.A1 = (uint)(short)a.ReadU16((c.S2 + 6));
                c.V0 = a.ReadU32(c.S0);
                c.A1 = c.A1 + 48;
                c.RA = 2149250680u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 1;
                // With no hit at y + 48, the entity stays airborne and returns. On a hit, +46 goes
                // back to 0 so the next state-1 call launches again, and sound 1609 plays.
                if (c.V0 == 0) {
                    c.A0 = 1609;
                    goto L8;
                }
                c.A0 = 1609;
                a.WriteU16((c.S2 + 46), (ushort)(0));
                c.RA = 2149250708u;
                RLIB_PlaySfxPositional(c, m);
                c.A2 = c.SP + 16;
                c.A3 = 0;
                // S5 keeps the first probe's word at SP + 40 before the second probe reuses the
                // same buffer.
                c.S5 = a.ReadU32((c.SP + 40));
                c.A0 = (uint)(short)a.ReadU16((c.S2 + 2));
                c.A1 = (uint)(short)a.ReadU16((c.S2 + 6));
                c.V0 = a.ReadU32(c.S0);
                c.A1 = c.A1 + 40;
                c.RA = 2149250744u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32((c.SP + 16));
                c.V0 = c.V0 & 1;
                // If the second probe at y + 40 also hits, facing is flipped and the call returns.
                // Otherwise the kept SP + 40 value is added to y.
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16((c.S2 + 20));
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16((c.S2 + 20), (ushort)(c.V0));
                    goto L8;
                }
                c.V0 = a.ReadU16((c.S2 + 6));
                c.V0 = c.V0 + c.S5;
                a.WriteU16((c.S2 + 6), (ushort)(c.V0));
                c.RA = 2149250804u;
                // S5 is bit 0 of RLIB_GetSideToPlayer inverted. Facing stays when it already
                // equals S5 or the x distance is below 65. Otherwise facing is toggled, and one
                // time in four (low two random bits zero) func_801A6BB8 is called with 2.
                RLIB_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;
                c.S5 = c.V0 ^ 1u;
                c.RA = 2149250816u;
                RLIB_GetDistanceToPlayerX(c, m);
                c.V1 = a.ReadU16((c.S2 + 20));
                if (c.S5 == c.V1) {
                    c.S3 = c.V0;
                    goto L8;
                }
                c.S3 = c.V0;
                c.V0 = ((int)(c.S3) < (int)(65)) ? 1u : 0u;
                if (c.V0 != 0) {
                    goto L8;
                }
                c.V0 = a.ReadU16((c.S2 + 20));
                c.V0 = c.V0 ^ 1;
                a.WriteU16((c.S2 + 20), (ushort)(c.V0));
                c.RA = 2149250864u;
                Random_rlib(c, m);
                c.V0 = c.V0 & 3;
                if (c.V0 != 0) {
                    goto L8;
                }
                c.A0 = 2;
                c.RA = 2149250884u;
                func_801A6BB8(c, m);
                goto L8;
            }
            // State 2 runs this setup on its first call (+46 == 0): both velocity words are zeroed
            // and countdown +128 becomes 32 + (random & 31), giving 32..63 calls.
            c.V0 = a.ReadU16((c.S2 + 46));
            if (c.V0 == 0) {
                a.WriteU32((c.S2 + 8), 0);
                a.WriteU32((c.S2 + 12), 0);
                c.RA = 2149250920u;
                Random_rlib(c, m);
                c.V0 = c.V0 & 31;
                c.V1 = a.ReadU16((c.S2 + 46));
                c.V0 = c.V0 + 32;
                a.WriteU16((c.S2 + 128), (ushort)(c.V0));
                c.V1 = c.V1 + 1;
                a.WriteU16((c.S2 + 46), (ushort)(c.V1));
            }
            // S5 takes RLIB_UnkCollisionFunc2's result for the descriptor at this address. Then +8
            // changes by 0x1000 on every call, up when +20 is nonzero and down when it is 0, so
            // the speed keeps building.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6532;
            c.RA = 2149250960u;
            RLIB_UnkCollisionFunc2(c, m);
            c.V1 = a.ReadU16((c.S2 + 20));
            if (c.V1 == 0) {
                c.S5 = c.V0;
            } else {
                c.S5 = c.V0;
                c.V0 = a.ReadU32((c.S2 + 8));
                c.V0 = c.V0 + 4096;
                goto L5;
            }
            c.V0 = a.ReadU32((c.S2 + 8));
            c.V0 = c.V0 - 4096;
            L5:
            a.WriteU32((c.S2 + 8), c.V0);
            // A result of 255 forces +128 to 1, so the decrement below reaches zero on this call.
            c.V0 = 255;
            if (c.S5 != c.V0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                a.WriteU16((c.S2 + 128), (ushort)(c.V0));
            }
            c.V0 = a.ReadU16((c.S2 + 128));
            c.V0 = c.V0 - 1;
            a.WriteU16((c.S2 + 128), (ushort)(c.V0));
            // The shift keeps only the low 16 bits of the decremented value. At zero, +20 takes
            // bit 0 of RLIB_GetSideToPlayer and func_801A6BB8 is called with 1.
            c.V0 = c.V0 << 16;
            if (c.V0 != 0) {
                goto L8;
            }
            c.RA = 2149251056u;
            RLIB_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            a.WriteU16((c.S2 + 20), (ushort)(c.V0));
            c.A0 = 1;
            c.RA = 2149251072u;
            func_801A6BB8(c, m);
            goto L8;
            L6:
            c.S1 = 2148007936u;
            c.S1 = c.S1 - 10152;
            c.A0 = c.S1;
            c.A1 = c.S1 + 6016;
            c.RA = 2149251100u;
            RLIB_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0) {
                c.S5 = 48u;
            } else {
                c.S5 = 48u;
                c.A0 = 2;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149251128u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
                c.V0 = 3;
                a.WriteU16((c.S0 + 48), (ushort)(c.V0));
            }
            // The angle is +30 + 1024, replaced by 2048 minus that sum when +20 is nonzero, then
            // sign-extended from 16 bits. With +30 = 256 this gives 1280 when facing is 0 and 768
            // when facing is 1, while 1024 maps to itself.
            c.V0 = a.ReadU16((c.S2 + 30));
            c.A0 = c.V0 + 1024;
            c.V0 = a.ReadU16((c.S2 + 20));
            if (c.V0 == 0) {
                c.V1 = c.A0;
            } else {
                c.V1 = c.A0;
                c.V0 = 2048;
                c.V1 = c.V0 - c.A0;
            }
            c.S4 = 0;
            c.V0 = c.V1 << 16;
            c.S6 = (uint)((int)(c.V0) >> 16);
            c.S7 = c.S1;
            // All eight passes use the same angle. Each offset is radius * rcos or rsin >> 12,
            // where the shift divides by 4096. The radius in S5 starts at 48 and drops by 8 after
            // every pass, whether or not allocation succeeded, so the radii are 48, 40, ..., 0,
            // -8.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S6;
                c.RA = 2149251196u;
                SoTN_main.rcos(c, m);
                {
                    long tmp = (long)((int)(c.S5)) * (long)((int)(c.V0));
                    c.LO = (uint)(tmp);
                    c.HI = (uint)(tmp >> 32);
                }
                c.A0 = c.S6;
                c.V0 = c.LO;
                c.S3 = (uint)((int)(c.V0) >> 12);
                c.RA = 2149251216u;
                SoTN_main.rsin(c, m);
                {
                    long tmp = (long)((int)(c.S5)) * (long)((int)(c.V0));
                    c.LO = (uint)(tmp);
                    c.HI = (uint)(tmp >> 32);
                }
                c.A0 = c.S7;
                c.A1 = c.S7 + 6016;
                c.V0 = c.LO;
                c.S1 = (uint)((int)(c.V0) >> 12);
                c.RA = 2149251240u;
                RLIB_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0) {
                    c.S5 = c.S5 - 8;
                } else {
                    c.S5 = c.S5 - 8;
                    // Each allocated fragment goes through the call at 2149208652 with A0 = 38 and
                    // this entity as A1. It then gets +48 = 3 and this entity's +30, and the
                    // offsets are added to the x and y it holds after that call.
                    c.A0 = 38;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149251268u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149208652u);
                    c.V0 = 3;
                    a.WriteU16((c.S0 + 48), (ushort)(c.V0));
                    c.V0 = a.ReadU16((c.S2 + 30));
                    c.V1 = a.ReadU16((c.S0 + 6));
                    a.WriteU16((c.S0 + 30), (ushort)(c.V0));
                    c.V0 = a.ReadU16((c.S0 + 2));
                    c.V1 = c.V1 + c.S1;
                    a.WriteU16((c.S0 + 6), (ushort)(c.V1));
                    c.V0 = c.V0 + c.S3;
                    a.WriteU16((c.S0 + 2), (ushort)(c.V0));
                }
                c.S4 = c.S4 + 1;
                c.V0 = ((int)(c.S4) < (int)(8)) ? 1u : 0u;
            } while (c.V0 != 0);
            // Sound 1580 plays, then this entity's record is destroyed; the exit afterwards reads
            // only the stack frame.
            c.A0 = 1580;
            c.RA = 2149251332u;
            RLIB_PlaySfxPositional(c, m);
            c.A0 = c.S2;
            c.RA = 2149251340u;
            DestroyEntity_rlib(c, m);
            goto L8;
            L7:
            c.A1 = (uint)(short)a.ReadU16((c.S2 + 86));
            c.A0 = 2149187584u;
            c.A0 = c.A0 + 2124;
            c.RA = 2149251368u;
            SoTN_main.FntPrint(c, m);
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16((c.V0 + 29848));
            c.V0 = c.V0 & 128;
            // Checks two bits of the global halfword. Bit 0x80 raises +86 by one and bit 0x20
            // lowers it by one. +48 and +46 latch the bits so a held bit changes +86 only once,
            // and a latch clears when its bit is clear. While bit 0x80 stays latched, the call
            // returns before bit 0x20 is examined.
            if (c.V0 != 0) {
                c.V0 = a.ReadU16((c.S2 + 48));
                if (c.V0 != 0) {
                    goto L8;
                }
                c.V0 = a.ReadU16((c.S2 + 86));
                c.V1 = a.ReadU16((c.S2 + 48));
                c.V0 = c.V0 + 1;
                c.V1 = c.V1 | 1;
                a.WriteU16((c.S2 + 86), (ushort)(c.V0));
                a.WriteU16((c.S2 + 48), (ushort)(c.V1));
            } else {
                a.WriteU16((c.S2 + 48), (ushort)(0));
            }
            c.V0 = 2148073472u;
            c.V0 = a.ReadU16((c.V0 + 29848));
            c.V0 = c.V0 & 32;
            if (c.V0 != 0) {
                c.V0 = a.ReadU16((c.S2 + 46));
                if (c.V0 == 0) {
                    c.V0 = a.ReadU16((c.S2 + 86));
                    c.V1 = a.ReadU16((c.S2 + 46));
                    c.V0 = c.V0 - 1;
                    c.V1 = c.V1 | 1;
                    a.WriteU16((c.S2 + 86), (ushort)(c.V0));
                    a.WriteU16((c.S2 + 46), (ushort)(c.V1));
                }
            } else {
                a.WriteU16((c.S2 + 46), (ushort)(0));
            }
            // Every path ends here, restoring RA and S0-S7 from the frame and releasing its 96
            // bytes.
            L8:
            c.RA = a.ReadU32((c.SP + 88));
            c.S7 = a.ReadU32((c.SP + 84));
            c.S6 = a.ReadU32((c.SP + 80));
            c.S5 = a.ReadU32((c.SP + 76));
            c.S4 = a.ReadU32((c.SP + 72));
            c.S3 = a.ReadU32((c.SP + 68));
            c.S2 = a.ReadU32((c.SP + 64));
            c.S1 = a.ReadU32((c.SP + 60));
            c.S0 = a.ReadU32((c.SP + 56));
            c.SP = c.SP + 96;
        }
        
        /// <summary>
        /// Updates one linked record; A0 stays in S1. Its index i at +48 picks a 12-byte table
        /// entry, and the owner is the record at S1 - 188 * (i + 1), which is the record a slot set
        /// up by func_801AF448 links back to. When +44 is 0, setup runs and then the update; when
        /// it is 1, only the update runs; any other value returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AF9E8_rlib(CpuContext c, IMemory m) {
            var a = (PSMemory)m;
            c.SP = c.SP - 64;
            a.WriteU32((c.SP + 36), c.S1);
            c.S1 = c.A0;
            a.WriteU32((c.SP + 56), c.RA);
            a.WriteU32((c.SP + 52), c.S5);
            a.WriteU32((c.SP + 48), c.S4);
            a.WriteU32((c.SP + 44), c.S3);
            a.WriteU32((c.SP + 40), c.S2);
            a.WriteU32((c.SP + 32), c.S0);
            c.V1 = a.ReadU16((c.S1 + 44));
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L0;
            }
            // Setup builds the entry address as base + 12i. The shift/add chain forms 188i + 188:
            // 3i << 4 is 48i, minus i is 47i, and << 2 is 188i. For i = 2 the entry is at +24 and
            // the owner at S1 - 564.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1696;
            c.RA = 2149251644u;
            RLIB_InitializeEntity(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6484;
            c.A1 = a.ReadU16((c.S1 + 48));
            c.V1 = a.ReadU8((c.S1 + 25));
            c.V0 = c.A1 << 1;
            c.V0 = c.V0 + c.A1;
            c.A2 = c.V0 << 2;
            c.S5 = c.A2 + c.A0;
            c.V1 = c.V1 | 4;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.A1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 188;
            // +25 gets bit 4 set and +86 takes entry +0. +36 becomes owner +36 plus entry +2, and
            // +132/+136 snapshot the owner's +8/+12.
            a.WriteU8((c.S1 + 25), (byte)(c.V1));
            c.V1 = a.ReadU16((c.S5));
            c.S4 = c.S1 - c.V0;
            a.WriteU16((c.S1 + 86), (ushort)(c.V1));
            c.V0 = a.ReadU16((c.S4 + 36));
            c.V1 = a.ReadU16((c.S5 + 2));
            c.V0 = c.V0 + c.V1;
            a.WriteU16((c.S1 + 36), (ushort)(c.V0));
            c.V0 = a.ReadU32((c.S4 + 8));
            a.WriteU32((c.S1 + 132), c.V0);
            c.V0 = a.ReadU32((c.S4 + 12));
            a.WriteU32((c.S1 + 136), c.V0);
            L0:
            c.V1 = a.ReadU16((c.S1 + 48));
            c.A0 = c.V1 << 1;
            c.A0 = c.A0 + c.V1;
            c.V0 = c.A0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 188;
            c.S4 = c.S1 - c.V0;
            c.V0 = a.ReadU16((c.S4 + 2));
            a.WriteU16((c.S1 + 2), (ushort)(c.V0));
            c.V0 = a.ReadU16((c.S4 + 6));
            a.WriteU16((c.S1 + 6), (ushort)(c.V0));
            c.V0 = a.ReadU16((c.S4 + 20));
            c.A0 = c.A0 << 2;
            a.WriteU16((c.S1 + 20), (ushort)(c.V0));
            c.V0 = 2149056512u;
            c.V0 = c.V0 + 6484;
            c.V1 = a.ReadU16((c.S4 + 22));
            c.S5 = c.A0 + c.V0;
            a.WriteU16((c.S1 + 22), (ushort)(c.V1));
            // The entry's signed offsets dx (+4) and dy (+6) are rotated by the owner's angle +30:
            // V1 = (dx*cos - dy*sin) >> 12 and A0 = (dx*sin + dy*cos) >> 12.
            c.S2 = (uint)(short)a.ReadU16((c.S5 + 4));
            c.S0 = (uint)(short)a.ReadU16((c.S4 + 30));
            c.S3 = (uint)(short)a.ReadU16((c.S5 + 6));
            c.A0 = c.S0;
            c.RA = 2149251868u;
            SoTN_main.rsin(c, m);
            c.A0 = c.S0;
            c.S0 = c.V0;
            c.RA = 2149251880u;
            SoTN_main.rcos(c, m);
            {
                long tmp = (long)((int)(c.S2)) * (long)((int)(c.V0));
                c.LO = (uint)(tmp);
                c.HI = (uint)(tmp >> 32);
            }
            c.V1 = c.LO;
            {
                long tmp = (long)((int)(c.S3)) * (long)((int)(c.S0));
                c.LO = (uint)(tmp);
                c.HI = (uint)(tmp >> 32);
            }
            c.A1 = c.LO;
            {
                long tmp = (long)((int)(c.S2)) * (long)((int)(c.S0));
                c.LO = (uint)(tmp);
                c.HI = (uint)(tmp >> 32);
            }
            c.A0 = c.LO;
            {
                long tmp = (long)((int)(c.S3)) * (long)((int)(c.V0));
                c.LO = (uint)(tmp);
                c.HI = (uint)(tmp >> 32);
            }
            c.V1 = c.V1 - c.A1;
            c.V1 = (uint)((int)(c.V1) >> 12);
            c.V0 = c.LO;
            c.A0 = c.A0 + c.V0;
            // x gets V1 added when the copied facing is 0 and subtracted otherwise, which mirrors
            // the offset; y always gets A0.
            c.V0 = a.ReadU16((c.S1 + 20));
            if (c.V0 == 0) {
                c.A0 = (uint)((int)(c.A0) >> 12);
            } else {
                c.A0 = (uint)((int)(c.A0) >> 12);
                c.V0 = a.ReadU16((c.S1 + 2));
                c.V0 = c.V0 - c.V1;
                goto L1;
            }
            c.V0 = a.ReadU16((c.S1 + 2));
            c.V0 = c.V0 + c.V1;
            L1:
            a.WriteU16((c.S1 + 2), (ushort)(c.V0));
            c.V0 = a.ReadU16((c.S1 + 6));
            c.V0 = c.V0 + c.A0;
            a.WriteU16((c.S1 + 6), (ushort)(c.V0));
            // The change in the owner's +8 since the snapshot is negated when facing is nonzero.
            // It and the snapshot of +12 minus its new value are each shifted right by 8 and added
            // to +30. Example: if +8 goes from 0x10000 to 0x11000 with facing 0, +30 grows by
            // 0x1000 >> 8 = 16.
            c.A0 = a.ReadU32((c.S4 + 8));
            c.V0 = a.ReadU32((c.S1 + 132));
            c.V1 = a.ReadU16((c.S1 + 20));
            if (c.V1 == 0) {
                c.S2 = c.A0 - c.V0;
            } else {
                c.S2 = c.A0 - c.V0;
                c.S2 = 0 - c.S2;
            }
            c.A0 = c.S1 + 30;
            c.A2 = 16;
            c.V1 = a.ReadU32((c.S1 + 136));
            c.V0 = a.ReadU32((c.S4 + 12));
            c.A1 = a.ReadU16((c.S1 + 30));
            c.S3 = c.V1 - c.V0;
            c.V0 = (uint)((int)(c.S2) >> 8);
            c.V1 = (uint)((int)(c.S3) >> 8);
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 + c.A1;
            c.A1 = 0;
            a.WriteU16((c.S1 + 30), (ushort)(c.V0));
            c.RA = 2149252088u;
            // After func_801AF3C8 on +30 with 0 and 16, +30 is clamped as signed values. Above
            // entry +10 it becomes +10, then below entry +8 it becomes +8, so +8 wins if an entry
            // has +8 greater than +10.
            func_801AF3C8(c, m);
            c.V0 = (uint)(short)a.ReadU16((c.S5 + 10));
            c.V1 = (uint)(short)a.ReadU16((c.S1 + 30));
            c.A0 = c.V0;
            c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
            if (c.V0 != 0) {
                a.WriteU16((c.S1 + 30), (ushort)(c.A0));
            }
            c.V1 = (uint)(short)a.ReadU16((c.S5 + 8));
            c.V0 = (uint)(short)a.ReadU16((c.S1 + 30));
            c.V0 = ((int)(c.V0) < (int)(c.V1)) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A0 = c.V1;
            } else {
                c.A0 = c.V1;
                a.WriteU16((c.S1 + 30), (ushort)(c.A0));
            }
            // The snapshots are refreshed only here, so each call's change to +30 reflects one
            // call's change in the owner's velocity words.
            c.V0 = a.ReadU32((c.S4 + 8));
            a.WriteU32((c.S1 + 132), c.V0);
            c.V0 = a.ReadU32((c.S4 + 12));
            a.WriteU32((c.S1 + 136), c.V0);
            // The record destroys itself once the owner's +38 holds anything other than 36.
            c.V1 = a.ReadU16((c.S4 + 38));
            c.V0 = 36;
            if (c.V1 != c.V0) {
                c.A0 = c.S1;
                c.RA = 2149252192u;
                DestroyEntity_rlib(c, m);
            }
            L2:
            c.RA = a.ReadU32((c.SP + 56));
            c.S5 = a.ReadU32((c.SP + 52));
            c.S4 = a.ReadU32((c.SP + 48));
            c.S3 = a.ReadU32((c.SP + 44));
            c.S2 = a.ReadU32((c.SP + 40));
            c.S1 = a.ReadU32((c.SP + 36));
            c.S0 = a.ReadU32((c.SP + 32));
            c.SP = c.SP + 64;
        }
    }
}
