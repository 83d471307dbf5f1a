/*
 * Updates game objects held in emulated memory, in five parts. func_801AFC88 runs a small state
 * machine keyed by the halfword at +44 that moves and clamps the words at +8 and +12 and derives
 * +30 from them; when bit 0x100 of +52 is set it instead spawns a new object and destroys the
 * current one. RLIB_UnkPrimHelper builds a GTE matrix from the source object a node points at and
 * projects four corner points into that node. RLIB_UpdateAnimation steps an object through a table
 * of five-byte frame records. The last three methods walk singly linked node lists through the
 * word at +0, using byte +43 as a per-node flag. Arguments arrive in A0–A2 of the CpuContext, and
 * methods that produce a result leave it in V0.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rlib
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801AFC88(CpuContext c, IMemory m)
        {
            // Frame of 32 bytes: S0 at +16, S1 at +20, S2 at +24 and RA at +28, all reloaded at V7
            // on every exit path.
            var a = (PSMemory)m;
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 16u, c.S0);
            // S0 holds the object address from A0 for the whole method; every field offset below
            // is relative to it.
            c.S0 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            // Bit 0x100 of the word at +52 selects the spawn-and-destroy path; when it is clear,
            // control goes to the state dispatch at V6.
            c.V0 = a.ReadU32(c.S0 + 52u);
            c.V0 = c.V0 & 256u;

            if (c.V0 == 0)
            {
                c.S2 = 1u;

                goto V6;
            }

            c.S2 = 1u;
            c.A0 = 1621u;
            c.RA = 2149252284u;
            // Plays sound 1621 through RLIB_PlaySfxPositional, then builds a fixed address pair
            // (A0 and A0 + 6016) for RLIB_AllocEntity.
            RLIB_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149252300u;
            RLIB_AllocEntity(c, m);
            c.S1 = c.V0;

            // A zero result means nothing was allocated, so the setup call and the write to the
            // new object's +48 are skipped, but the current object is still destroyed.
            if (c.S1 == 0)
            {
                c.A0 = 2u;
            }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149252324u;
                // Indirect call through the dispatcher with A0 = 2, A1 = this object and A2 = the
                // new one; the halfword at new+48 is then set to 1.
                Dispatcher.Call(c, m, 2149208652u);

                c.V0 = 1u;
                a.WriteU16(c.S1 + 48u, (ushort)(c.V0));
            }

            c.A0 = c.S0;
            c.RA = 2149252340u;
            DestroyEntity_rlib(c, m);

            // Jumps straight to the epilogue, so the +30 update at V5 does not run once the object
            // has been destroyed.
            goto V7;

            // State dispatch on the halfword at +44, with S2 holding 1 for the comparison. 0 runs
            // the one-time setup below and then falls into state 1, 1 goes straight to the
            // movement code, 2 goes to V9, and 3 or more goes to V5.
            V6:

            c.S1 = (uint)(a.ReadU16(c.S0 + 44u));

            if (c.S1 == c.S2)
            {
                c.V0 = (((int)(c.S1)) < ((int)(2)) ? 1u : 0u);
            }
            else
            {
                c.V0 = (((int)(c.S1)) < ((int)(2)) ? 1u : 0u);

                if (c.V0 != 0)
                {
                    if (c.S1 != 0)
                    {
                        goto V5;
                    }
                }
                else
                {
                    c.V0 = 2u;

                    if (c.S1 != c.V0)
                    {
                        goto V5;
                    }

                    goto V9;
                }

                // State 0 setup calls RLIB_InitializeEntity with a fixed address and sets byte +25
                // to 4. It then sets the halfword at +20 to the inverse of bit 0 of
                // RLIB_GetSideToPlayer's result, so a result of 1 gives 0 and a result of 0 gives
                // 1.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1708u;
                c.RA = 2149252424u;
                RLIB_InitializeEntity(c, m);
                c.V0 = 4u;
                a.WriteU8(c.S0 + 25u, (byte)(c.V0));
                c.RA = 2149252436u;
                RLIB_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            }

            // State 1 animates with a fixed table address and calls func_801A632C. It then keeps
            // RLIB_GetSideToPlayer's result in S1 to steer the movement below.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6540u;
            c.A1 = c.S0;
            c.RA = 2149252464u;
            RLIB_AnimateEntity(c, m);
            c.RA = 2149252472u;
            func_801A632C(c, m);
            c.RA = 2149252480u;
            RLIB_GetSideToPlayer(c, m);
            c.V1 = (uint)(a.ReadU16(c.S0 + 20u));

            // The word at +8 moves by 3072 per call, up when +20 is nonzero and down when it is
            // zero, and is clamped to the signed range ±196608 (4294770688 is -196608 as a signed
            // int). Example: 194560 + 3072 = 197632 exceeds 196608, so 196608 is stored.
            if (c.V1 == 0)
            {
                c.S1 = c.V0;
            }
            else
            {
                c.S1 = c.V0;
                c.V0 = a.ReadU32(c.S0 + 8u);
                c.V1 = 196608u;
                c.V0 = c.V0 + 3072u;
                a.WriteU32(c.S0 + 8u, (uint)(c.V0));
                c.V0 = (((int)(c.V1)) < ((int)(c.V0)) ? 1u : 0u);

                goto V0;
            }

            c.V0 = a.ReadU32(c.S0 + 8u);
            c.V1 = 4294770688u;
            c.V0 = c.V0 - 3072u;
            a.WriteU32(c.S0 + 8u, (uint)(c.V0));
            c.V0 = (((int)(c.V0)) < ((int)(c.V1)) ? 1u : 0u);

            V0:

            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 2u;
            }
            else
            {
                c.V0 = c.S1 & 2u;
                a.WriteU32(c.S0 + 8u, (uint)(c.V1));
            }

            // Bit 1 of the side result picks the direction for the word at +12. When set, 3072 is
            // subtracted and the value is clamped below at 0xFFFE8000 (-98304); when clear, 3072
            // is added and it is clamped above at 0x18000 (98304). Each bound is built in V1 from
            // a high half ORed with 0x8000.
            if (c.V0 == 0)
            {
                c.V1 = 4294836224u;
            }
            else
            {
                c.V1 = 4294836224u;
                c.V0 = a.ReadU32(c.S0 + 12u);
                c.V1 = c.V1 | 32768u;
                c.V0 = c.V0 - 3072u;
                a.WriteU32(c.S0 + 12u, (uint)(c.V0));
                c.V0 = (((int)(c.V0)) < ((int)(c.V1)) ? 1u : 0u);

                goto V1;
            }

            c.V1 = 65536u;
            c.V0 = a.ReadU32(c.S0 + 12u);
            c.V1 = c.V1 | 32768u;
            c.V0 = c.V0 + 3072u;
            a.WriteU32(c.S0 + 12u, (uint)(c.V0));
            c.V0 = (((int)(c.V1)) < ((int)(c.V0)) ? 1u : 0u);

            V1:

            if (c.V0 == 0)
            {
                c.V0 = c.S1 & 1u;
            }
            else
            {
                c.V0 = c.S1 & 1u;
                a.WriteU32(c.S0 + 12u, (uint)(c.V1));
            }

            // S1 becomes bit 0 of the side result inverted, the same mapping state 0 used for +20.
            // If it differs from +20 and RLIB_GetDistanceToPlayerX returns 89 or more (signed
            // compare), func_801A6BB8 is called with 2; otherwise control goes directly to V5.
            c.S1 = c.V0 ^ 1u;
            c.RA = 2149252628u;
            RLIB_GetDistanceToPlayerX(c, m);
            c.V1 = (uint)(a.ReadU16(c.S0 + 20u));

            if (c.S1 == c.V1)
            {
                c.V0 = (((int)(c.V0)) < ((int)(89)) ? 1u : 0u);

                goto V5;
            }

            c.V0 = (((int)(c.V0)) < ((int)(89)) ? 1u : 0u);

            if (c.V0 != 0)
            {
                goto V5;
            }

            c.A0 = 2u;
            c.RA = 2149252660u;
            func_801A6BB8(c, m);

            goto V5;

            // State 2 calls func_801A632C, then dispatches on the substate in halfword +46: 0
            // decays the words at +8 and +12, 1 runs the code at V10, and any other value goes to
            // V5.
            V9:

            c.RA = 2149252676u;
            func_801A632C(c, m);
            c.V0 = (uint)(a.ReadU16(c.S0 + 46u));

            if (c.V0 != 0)
            {
                if (c.V0 == c.S2)
                {
                    c.A1 = c.S0;

                    goto V10;
                }

                c.A1 = c.S0;
            }
            else
            {
                // Each word loses a sixteenth of itself through an arithmetic shift, so its sign
                // is kept; example: 196608 - 12288 = 184320. Once |+8| drops below 16384 the
                // substate at +46 advances to 1. The store to +12 happens on both branches.
                c.V0 = a.ReadU32(c.S0 + 8u);
                c.V1 = a.ReadU32(c.S0 + 12u);
                c.A0 = (uint)(((int)(c.V0)) >> ((int)(4)));
                c.V0 = c.V0 - c.A0;
                c.A0 = (uint)(((int)(c.V1)) >> ((int)(4)));
                a.WriteU32(c.S0 + 8u, (uint)(c.V0));
                c.V0 = a.ReadU32(c.S0 + 8u);
                c.V1 = c.V1 - c.A0;

                if (((int)(c.V0)) < 0)
                {
                    c.V0 = 0u - c.V0;
                }

                c.V0 = (((int)(c.V0)) < ((int)(16384)) ? 1u : 0u);

                if (c.V0 == 0)
                {
                    a.WriteU32(c.S0 + 12u, (uint)(c.V1));

                    goto V5;
                }

                a.WriteU32(c.S0 + 12u, (uint)(c.V1));
                c.V0 = (uint)(a.ReadU16(c.S0 + 46u));
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 46u, (ushort)(c.V0));
            }

            goto V5;

            // Substate 1 decays +8 and +12 by 1/256 per call (example: 65536 - 256 = 65280) and
            // animates with a second fixed table. A zero result from RLIB_AnimateEntity calls
            // func_801A6BB8 with 1.
            V10:

            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6552u;
            c.V0 = a.ReadU32(c.S0 + 8u);
            c.V1 = a.ReadU32(c.S0 + 12u);
            c.A2 = (uint)(((int)(c.V0)) >> ((int)(8)));
            c.V0 = c.V0 - c.A2;
            a.WriteU32(c.S0 + 8u, (uint)(c.V0));
            c.V0 = (uint)(((int)(c.V1)) >> ((int)(8)));
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S0 + 12u, (uint)(c.V1));
            c.RA = 2149252828u;
            RLIB_AnimateEntity(c, m);

            if (c.V0 == 0)
            {
                c.A0 = 1u;
                c.RA = 2149252844u;
                func_801A6BB8(c, m);
            }

            // S1 was loaded from +44 at V6 and is 2 on this path, so +20 flips between 0 and 1
            // whenever the word at +80 equals 2.
            c.V0 = a.ReadU32(c.S0 + 80u);

            if (c.V0 == c.S1)
            {
                c.V0 = (uint)(a.ReadU16(c.S0 + 20u));
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            }

            // Every path except the destroy path ends here. +30 is set to minus the magnitude of
            // +8 shifted right by 8; example: +8 = -196608 gives -768, magnitude 768, stored as
            // -768 (0xFD00).
            V5:

            c.V0 = a.ReadU32(c.S0 + 8u);
            c.V0 = (uint)(((int)(c.V0)) >> ((int)(8)));

            if (((int)(c.V0)) < 0)
            {
                c.V0 = 0u - c.V0;
            }

            c.V0 = 0u - c.V0;
            a.WriteU16(c.S0 + 30u, (ushort)(c.V0));

            // Restores the registers saved at entry and releases the 32-byte frame.
            V7:

            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;

            return;

        }

        /// <summary>
        /// Takes a node in A0 whose word at +0 points to a source object and builds a GTE rotation,
        /// translation and optional scale from that object's fields. It then writes four projected
        /// corner points into the node at +8, +20, +32 and +44. Flags in the node's byte +43 add
        /// steps: 8 advances the source's position, 32 adds X and Y rotation, and 16 applies scale.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_UnkPrimHelper(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // 144-byte frame: SP+16..19 scratch, SP+32..37 angle copies, SP+40..51 the
            // translate/scale vector, SP+56..87 four corner vectors, SP+88 the 32-byte matrix,
            // SP+120 an 8-byte copy, and saved registers at SP+128..143.
            c.SP = c.SP - 144u;
            a.WriteU32(c.SP + 128u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 140u, c.RA);
            a.WriteU32(c.SP + 136u, c.S2);
            a.WriteU32(c.SP + 132u, c.S1);
            // Copies 8 bytes from a fixed address into SP+120 using left/right word pairs, which
            // work at any alignment; this copy is the vector RotMatrix reads.
            c.A1 = 2149187584u;
            c.A1 = c.A1 + 2136u;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 3u);
            c.V0 = a.ReadWordRight(c.V0, c.A1);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 7u);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 4u);
            a.WriteWordLeft(c.SP + 123u, c.V0);
            a.WriteWordRight(c.SP + 120u, c.V0);
            a.WriteWordLeft(c.SP + 127u, c.V1);
            a.WriteWordRight(c.SP + 124u, c.V1);
            c.V0 = a.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 8u;

            // With flag 8, halfwords +20 (high) and +22 (low) of the source are joined into one
            // 32-bit value at SP+16, the source word at +12 is added, and the halves are written
            // back. Example: +20 = 1, +22 = 0x8000 and +12 = 0x8000 give 0x20000, so 2 and 0. The
            // source word at +16 is then added to its word at +8.
            if (c.V0 == 0)
            {
                c.A1 = c.SP + 120u;
            }
            else
            {
                c.A1 = c.SP + 120u;
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.V0 = a.ReadU16(c.V0 + 20u);
                a.WriteU16(c.SP + 18u, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.V0 = a.ReadU16(c.V0 + 22u);
                a.WriteU16(c.SP + 16u, (ushort)(c.V0));
                c.V1 = a.ReadU32(c.S0 + 0u);
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V1 = a.ReadU32(c.V1 + 12u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.SP + 16u, (uint)(c.V0));
                c.V1 = a.ReadU32(c.S0 + 0u);
                c.V0 = a.ReadU16(c.SP + 18u);
                a.WriteU16(c.V1 + 20u, (ushort)(c.V0));
                c.V1 = a.ReadU32(c.S0 + 0u);
                c.V0 = a.ReadU16(c.SP + 16u);
                a.WriteU16(c.V1 + 22u, (ushort)(c.V0));
                c.V1 = a.ReadU32(c.S0 + 0u);
                c.V0 = a.ReadU32(c.V1 + 8u);
                c.A0 = a.ReadU32(c.V1 + 16u);
                c.V0 = c.V0 + c.A0;
                a.WriteU32(c.V1 + 8u, (uint)(c.V0));
            }

            // The byte at source+42 is copied into bytes 4–6, 16–18, 28–30 and 40–42 of the node,
            // once as a doubled halfword and once as a byte; example: 0x80 gives 0x8080, then
            // 0x80.
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.A0 = c.A1;
            c.V1 = (uint)(a.ReadU8(c.V0 + 42u));
            c.S1 = c.SP + 88u;
            c.V0 = c.V1 << 8;
            c.V0 = c.V1 | c.V0;
            a.WriteU16(c.S0 + 40u, (ushort)(c.V0));
            a.WriteU16(c.S0 + 28u, (ushort)(c.V0));
            a.WriteU16(c.S0 + 16u, (ushort)(c.V0));
            a.WriteU16(c.S0 + 4u, (ushort)(c.V0));
            a.WriteU8(c.S0 + 42u, (byte)(c.V1));
            a.WriteU8(c.S0 + 30u, (byte)(c.V1));
            a.WriteU8(c.S0 + 18u, (byte)(c.V1));
            a.WriteU8(c.S0 + 6u, (byte)(c.V1));
            // The translation vector at SP+40 is (0, 0, 1024 minus the signed source halfword
            // +24). RotMatrix then fills the matrix at SP+88, which S1 holds for every later
            // matrix call.
            a.WriteU32(c.SP + 40u, 0u);
            a.WriteU32(c.SP + 44u, 0u);
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.A1 = c.S1;
            c.V1 = (uint)((short)a.ReadU16(c.V0 + 24u));
            c.V0 = 1024u;
            c.V0 = c.V0 - c.V1;
            a.WriteU32(c.SP + 48u, (uint)(c.V0));
            c.RA = 2149253236u;
            SoTN_main.RotMatrix(c, m);
            c.V0 = a.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 32u;

            // Flag 32 applies X rotation by source+44 and Y rotation by source+46, both
            // sign-extended; Z rotation by source+26 follows in every case.
            if (c.V0 != 0)
            {
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = (uint)(a.ReadU16(c.V0 + 44u));
                c.A1 = c.S1;
                a.WriteU16(c.SP + 32u, (ushort)(c.A0));
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A0 = c.A0 << 16;
                c.V0 = (uint)(a.ReadU16(c.V0 + 46u));
                c.A0 = (uint)(((int)(c.A0)) >> ((int)(16)));
                a.WriteU16(c.SP + 34u, (ushort)(c.V0));
                c.RA = 2149253300u;
                SoTN_main.RotMatrixX(c, m);
                c.A0 = (uint)((short)a.ReadU16(c.SP + 34u));
                c.A1 = c.S1;
                c.RA = 2149253312u;
                SoTN_main.RotMatrixY(c, m);
            }

            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V0 = (uint)(a.ReadU16(c.V0 + 26u));
            c.A1 = c.S1;
            c.A0 = c.V0 << 16;
            c.A0 = (uint)(((int)(c.A0)) >> ((int)(16)));
            a.WriteU16(c.SP + 36u, (ushort)(c.V0));
            c.RA = 2149253344u;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = c.S1;
            // TransMatrix must run before the flag-16 block, because that block overwrites
            // SP+40..48 with the scale vector (signed source+32, signed source+34, 4096).
            c.S2 = c.SP + 40u;
            c.A1 = c.S2;
            c.RA = 2149253360u;
            SoTN_main.TransMatrix(c, m);
            c.V0 = a.ReadU8(c.S0 + 43u);
            c.V0 = c.V0 & 16u;

            if (c.V0 == 0)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.V0 = (uint)((short)a.ReadU16(c.V0 + 32u));
                a.WriteU32(c.SP + 40u, (uint)(c.V0));
                c.V0 = a.ReadU32(c.S0 + 0u);
                c.A1 = c.S2;
                c.V1 = (uint)((short)a.ReadU16(c.V0 + 34u));
                c.V0 = 4096u;
                a.WriteU32(c.SP + 48u, (uint)(c.V0));
                a.WriteU32(c.SP + 44u, (uint)(c.V1));
                c.RA = 2149253428u;
                SoTN_main.ScaleMatrix(c, m);
            }

            // Loads the finished matrix and its translation into the GTE, with screen distance
            // 1024 and an offset taken from the signed source halfwords +20 and +10.
            c.A0 = c.S1;
            c.RA = 2149253436u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149253444u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 1024u;
            c.RA = 2149253452u;
            SoTN_main.SetGeomScreen(c, m);
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.A0 = (uint)((short)a.ReadU16(c.V0 + 20u));
            c.A1 = (uint)((short)a.ReadU16(c.V0 + 10u));
            c.RA = 2149253476u;
            SoTN_main.SetGeomOffset(c, m);
            c.V0 = a.ReadU32(c.S0 + 0u);
            // Corner vectors are (±w/2, ±h/2, 0), where w and h are the signed halfwords at
            // source+28 and +30. Adding the sign bit before the arithmetic shift rounds the
            // halving toward zero, so w = 5 gives -2 and 2. The order is SP+56 (-,-), SP+64 (+,-),
            // SP+72 (-,+), SP+80 (+,+).
            c.V0 = (uint)((short)a.ReadU16(c.V0 + 28u));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(((int)(c.V0)) >> ((int)(1)));
            a.WriteU16(c.SP + 56u, (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V0 = (uint)((short)a.ReadU16(c.V0 + 30u));
            a.WriteU16(c.SP + 60u, (ushort)(0));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(((int)(c.V0)) >> ((int)(1)));
            a.WriteU16(c.SP + 58u, (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V0 = a.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(((int)(c.V0)) >> ((int)(16)));
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)(((int)(c.V1)) >> ((int)(1)));
            a.WriteU16(c.SP + 64u, (ushort)(c.V1));
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V0 = (uint)((short)a.ReadU16(c.V0 + 30u));
            a.WriteU16(c.SP + 68u, (ushort)(0));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(((int)(c.V0)) >> ((int)(1)));
            a.WriteU16(c.SP + 66u, (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V0 = (uint)((short)a.ReadU16(c.V0 + 28u));
            c.V0 = 0u - c.V0;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(((int)(c.V0)) >> ((int)(1)));
            a.WriteU16(c.SP + 72u, (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V1 = (uint)(a.ReadU16(c.V0 + 30u));
            a.WriteU16(c.SP + 76u, (ushort)(0));
            c.V1 = c.V1 << 16;
            c.V0 = (uint)(((int)(c.V1)) >> ((int)(16)));
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(((int)(c.V0)) >> ((int)(1)));
            a.WriteU16(c.SP + 74u, (ushort)(c.V0));
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V0 = a.ReadU16(c.V0 + 28u);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)(((int)(c.V0)) >> ((int)(16)));
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = (uint)(((int)(c.V1)) >> ((int)(1)));
            a.WriteU16(c.SP + 80u, (ushort)(c.V1));
            c.V0 = a.ReadU32(c.S0 + 0u);
            c.V1 = (uint)(a.ReadU16(c.V0 + 30u));
            a.WriteU16(c.SP + 84u, (ushort)(0));
            c.V1 = c.V1 << 16;
            c.V0 = (uint)(((int)(c.V1)) >> ((int)(16)));
            c.V1 = c.V1 >> 31;
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)(((int)(c.V0)) >> ((int)(1)));
            a.WriteU16(c.SP + 82u, (ushort)(c.V0));
            // Each corner is loaded into GTE registers 0 and 1 and transformed with Rtps. GTE
            // register 14 is then stored into the node at +8, +20, +32 and +44, in corner order.
            c.V0 = c.SP + 56u;
            uint tmp_t0_0 = a.ReadU32(c.V0);
            Gte.Write((byte)0u, tmp_t0_0);
            uint tmp_t0_1 = a.ReadU32(c.V0 + 4);
            Gte.Write((byte)1u, tmp_t0_1);
            Gte.Rtps((byte)12, false);
            c.V0 = c.S0 + 8u;
            uint gte_rt0 = Gte.Read((byte)14);
            a.WriteU32(c.V0, gte_rt0);
            c.V0 = c.SP + 64u;
            uint tmp_t0_2 = a.ReadU32(c.V0);
            Gte.Write((byte)0u, tmp_t0_2);
            uint tmp_t0_3 = a.ReadU32(c.V0 + 4);
            Gte.Write((byte)1u, tmp_t0_3);
            Gte.Rtps((byte)12, false);
            c.V0 = c.S0 + 20u;
            uint gte_rt1 = Gte.Read((byte)14);
            a.WriteU32(c.V0, gte_rt1);
            c.V0 = c.SP + 72u;
            uint tmp_t0_4 = a.ReadU32(c.V0);
            Gte.Write((byte)0u, tmp_t0_4);
            uint tmp_t0_5 = a.ReadU32(c.V0 + 4);
            Gte.Write((byte)1u, tmp_t0_5);
            Gte.Rtps((byte)12, false);
            c.V0 = c.S0 + 32u;
            uint gte_rt2 = Gte.Read((byte)14);
            a.WriteU32(c.V0, gte_rt2);
            c.V0 = c.SP + 80u;
            uint tmp_t0_6 = a.ReadU32(c.V0);
            Gte.Write((byte)0u, tmp_t0_6);
            uint tmp_t0_7 = a.ReadU32(c.V0 + 4);
            Gte.Write((byte)1u, tmp_t0_7);
            Gte.Rtps((byte)12, false);
            c.V0 = c.S0 + 44u;
            uint gte_rt3 = Gte.Read((byte)14);
            a.WriteU32(c.V0, gte_rt3);
            // Restores the saved registers and releases the 144-byte frame.
            c.RA = a.ReadU32(c.SP + 140u);
            c.S2 = a.ReadU32(c.SP + 136u);
            c.S1 = a.ReadU32(c.SP + 132u);
            c.S0 = a.ReadU32(c.SP + 128u);
            c.SP = c.SP + 144u;

            return;
        }

        /// <summary>
        /// Steps an object (A1) through a frame table (A0) of five-byte records: a duration byte, a
        /// 16-bit base and two extent bytes, all little-endian. Byte +19 of the object is the
        /// record index and byte +31 the remaining duration. V0 returns 1 while a frame is counting
        /// down and 129 when a new record is loaded. It returns 0 at a record whose first byte is 0
        /// (restart) or 255 (hold).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_UpdateAnimation(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP = c.SP - 8u;
            c.T0 = c.A0;
            c.A3 = c.A1;
            // The record offset is index*5 kept to 8 bits: index 2 gives 10, and index 52 wraps to
            // 4.
            c.V0 = (uint)(a.ReadU8(c.A3 + 19u));
            c.A2 = 0u;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 & 255u;
            c.V0 = (uint)(a.ReadU8(c.A3 + 31u));

            // While the duration byte at +31 is nonzero the record is not read; control goes to
            // V0, which decrements it and returns 1.
            if (c.V0 != 0)
            {
                c.A1 = c.T0 + c.V1;
            }
            else
            {
                c.A1 = c.T0 + c.V1;
                c.V1 = (uint)(a.ReadU8(c.A1 + 0u));

                if (c.V1 == 0)
                {
                    c.V0 = 255u;
                }
                else
                {
                    c.V0 = 255u;

                    // A first byte of 255 ends the table: nothing is written and 0 is returned, so
                    // the object stays on its current frame.
                    if (c.V1 != c.V0)
                    {
                        c.A2 = 128u;
                    }
                    else
                    {
                        c.A2 = 128u;
                        c.V0 = 0u;

                        goto V1;
                    }

                    // Loads the record into the object: +31 = duration, +12 = base, +24 = base +
                    // first extent byte, +36 = base + (second extent byte << 8), +48 = base + both
                    // bytes as a halfword. The extent halfword is staged at SP+0 so each byte can
                    // be reread. The index is then incremented.
                    c.V0 = (uint)(a.ReadU8(c.A1));
                    c.A1 = c.A1 + 1u;
                    a.WriteU8(c.A3 + 31u, (byte)(c.V0));
                    c.V1 = (uint)(a.ReadU8(c.A1));
                    c.A0 = (uint)(a.ReadU8(c.A1 + 1u));
                    c.A1 = c.A1 + 2u;
                    c.V0 = (uint)(a.ReadU8(c.A1 + 1u));
                    c.A1 = (uint)(a.ReadU8(c.A1));
                    c.V0 = c.V0 << 8;
                    c.A1 = c.A1 + c.V0;
                    c.A0 = c.A0 << 8;
                    c.V1 = c.V1 + c.A0;
                    a.WriteU16(c.SP + 0u, (ushort)(c.A1));
                    c.A1 = c.V1 + c.A1;
                    a.WriteU16(c.A3 + 12u, (ushort)(c.V1));
                    c.V0 = (uint)(a.ReadU8(c.SP + 0u));
                    c.A0 = (uint)(a.ReadU8(c.A3 + 19u));
                    c.V0 = c.V1 + c.V0;
                    a.WriteU16(c.A3 + 24u, (ushort)(c.V0));
                    c.V0 = (uint)(a.ReadU8(c.SP + 1u));
                    c.A0 = c.A0 + 1u;
                    a.WriteU16(c.A3 + 48u, (ushort)(c.A1));
                    a.WriteU8(c.A3 + 19u, (byte)(c.A0));
                    c.V0 = c.V0 << 8;
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.A3 + 36u, (ushort)(c.V1));

                    goto V0;
                }

                // A first byte of 0 restarts the table: index and duration are cleared and record
                // 0 is loaded the same way, leaving the index at 1. V0 is 0, and the duration is
                // not decremented on this call.
                a.WriteU8(c.A3 + 19u, (byte)(0));
                a.WriteU8(c.A3 + 31u, (byte)(0));
                c.V0 = (uint)(a.ReadU8(c.T0 + 0u));
                a.WriteU8(c.A3 + 31u, (byte)(c.V0));
                c.V0 = 0u;
                c.A1 = (uint)(a.ReadU8(c.T0 + 4u));
                c.A0 = (uint)(a.ReadU8(c.T0 + 1u));
                c.A2 = (uint)(a.ReadU8(c.T0 + 3u));
                c.V1 = (uint)(a.ReadU8(c.T0 + 2u));
                c.A1 = c.A1 << 8;
                c.A2 = c.A2 + c.A1;
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                a.WriteU16(c.SP + 0u, (ushort)(c.A2));
                c.A2 = c.A0 + c.A2;
                a.WriteU16(c.A3 + 12u, (ushort)(c.A0));
                c.V1 = (uint)(a.ReadU8(c.SP + 0u));
                c.A1 = (uint)(a.ReadU8(c.A3 + 19u));
                c.V1 = c.A0 + c.V1;
                a.WriteU16(c.A3 + 24u, (ushort)(c.V1));
                c.V1 = (uint)(a.ReadU8(c.SP + 1u));
                c.A1 = c.A1 + 1u;
                a.WriteU16(c.A3 + 48u, (ushort)(c.A2));
                a.WriteU8(c.A3 + 19u, (byte)(c.A1));
                c.V1 = c.V1 << 8;
                c.A0 = c.A0 + c.V1;
                a.WriteU16(c.A3 + 36u, (ushort)(c.A0));

                goto V1;
            }

            // V0 = (A2 | 1) & 255, where A2 is 128 for a new record and 0 otherwise. A duration
            // just loaded is decremented at once, so a duration of 3 leaves 2.
            V0:

            c.V0 = c.A2 | 1u;
            c.V1 = (uint)(a.ReadU8(c.A3 + 31u));
            c.V0 = c.V0 & 255u;
            c.V1 = c.V1 - 1u;
            a.WriteU8(c.A3 + 31u, (byte)(c.V1));

            V1:

            c.SP = c.SP + 8u;

            return;
        }

        /// <summary>
        /// Walks a list linked by the word at +0, starting at A0, and returns in V0 the first node
        /// whose byte +43 is 0. It returns 0 when A0 is 0 or no node matches. Interrupts are polled
        /// on each step.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_FindFirstUnkPrim(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.V0 = 0u;

            if (c.A0 == 0)
            {
                return;
            }

            c.V0 = 0u;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(a.ReadU8(c.A0 + 43u));

                if (c.V0 == 0)
                {
                    c.V0 = c.A0;

                    return;
                }

                c.V0 = c.A0;
                c.A0 = (uint)(a.ReadU32(c.A0));
                if (c.A0 == 0)
                {
                    break;
                }

                c.V0 = 0u;
            }

            c.V0 = 0u;
            return;

        }

        /// <summary>
        /// Returns in V0 the first node that starts a run of A1 &amp; 255 consecutive nodes whose
        /// byte +43 is 0, or 0 if the list ends first. A count of 1 returns the first such node; a
        /// count of 0 never matches, so the walk runs to the end and returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_FindFirstUnkPrim2(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.V0 = 0u;

            if (c.A0 == 0)
            {
                return;
            }

            c.V0 = 0u;
            c.T0 = c.A1 & 255u;

            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(a.ReadU8(c.A0 + 43u));

                if (c.V0 != 0)
                {
                    c.V1 = 1u;
                }
                else
                {
                    c.V1 = 1u;
                    c.V0 = (((int)(c.V1)) < ((int)(c.T0)) ? 1u : 0u);

                    if (c.V0 == 0)
                    {
                        c.A3 = c.A0;
                    }
                    else
                    {
                        // A3 keeps the run's start while A0 advances, and V1 counts nodes in the
                        // run. A busy node breaks the loop with A0 on it, so the outer walk
                        // resumes after that node. Example: count 3 over free, free, busy, free,
                        // free, free returns the fourth node.
                        c.A3 = c.A0;
                        c.A2 = c.A1 & 255u;

                        do
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = (uint)(a.ReadU32(c.A0));
                            c.V0 = 0u;

                            // Reaching the end of the list in mid-run returns 0, however long the
                            // run was.
                            if (c.A0 == 0)
                            {
                                c.V0 = 0u;
                                
                                return;
                            }

                            c.V0 = 0u;
                            c.V0 = (uint)(a.ReadU8(c.A0 + 43u));

                            if (c.V0 != 0)
                            {
                                break;
                            }

                            c.V1 = c.V1 + 1u;
                            c.V0 = (((int)(c.V1)) < ((int)(c.A2)) ? 1u : 0u);
                        } while (c.V0 != 0);
                    }

                    if (c.V1 == c.T0)
                    {
                        c.V0 = c.A3;

                        return;
                    }

                    c.V0 = c.A3;
                }

                c.A0 = (uint)(a.ReadU32(c.A0));

                if (c.A0 == 0)
                {
                    break;
                }

                c.V0 = 0u;
            }

            c.V0 = 0u;
            return;

        }

        /// <summary>
        /// Flips byte +43 of the node in A0 between 0 and 1, then walks A1 nodes starting from it.
        /// For each node, bit 3 of halfword +50 is set when its byte +43 is 0 and cleared
        /// otherwise, and the next node's byte +43 receives 1 or 0 respectively. Returns the node
        /// after the last one processed, the first node itself when A1 is 0 or negative, or 0 when
        /// no node follows the last one processed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_PrimToggleVisibility(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.V0 = (uint)(a.ReadU8(c.A0 + 43u));

            if (c.V0 == 0)
            {
                c.SP = c.SP - 8u;

                goto V0;
            }

            c.SP = c.SP - 8u;
            a.WriteU8(c.A0 + 43u, (byte)(0));

            goto V1;

            V4:

            Interrupts.Poll(c, m);
            c.V0 = 0u;

            goto V3;

            V0:

            c.V0 = 1u;
            a.WriteU8(c.A0 + 43u, (byte)(c.V0));

            V1:

            if (((int)(c.A1)) <= 0)
            {
                c.V1 = 0u;
            }
            else
            {
                c.V1 = 0u;

                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)(a.ReadU8(c.A0 + 43u));

                    if (c.V0 == 0)
                    {
                        c.A2 = 0u;
                    }
                    else
                    {
                        c.A2 = 0u;
                        c.V0 = (uint)(a.ReadU16(c.A0 + 50u));
                        // 65527 is 0xFFF7, which clears bit 3, while the other branch ORs in 8 to
                        // set it. A2 carries the value for the next node's +43.
                        c.V0 = c.V0 & 65527u;

                        goto V2;
                    }

                    c.V0 = (uint)(a.ReadU16(c.A0 + 50u));
                    c.A2 = 1u;
                    c.V0 = c.V0 | 8u;

                    V2:

                    a.WriteU16(c.A0 + 50u, (ushort)(c.V0));
                    c.A0 = (uint)(a.ReadU32(c.A0));

                    // When the next link is 0 the count is still advanced, but the method returns
                    // 0 through V4.
                    if (c.A0 == 0)
                    {
                        c.V1 = c.V1 + 1u;

                        goto V4;
                    }

                    c.V1 = c.V1 + 1u;
                    c.V0 = (((int)(c.V1)) < ((int)(c.A1)) ? 1u : 0u);

                    if (c.V0 == 0)
                    {
                        break;
                    }

                    a.WriteU8(c.A0 + 43u, (byte)(c.A2));
                }

                // Once the count is reached, the node after the last one processed also gets its
                // +43 written before it is returned.
                a.WriteU8(c.A0 + 43u, (byte)(c.A2));
            }

            c.V0 = c.A0;

            V3:

            c.SP = c.SP + 8u;

            return;
        }
    }
}
