/*
 * Three background entity updates work on an emulated MIPS register set in CpuContext, with the
 * entity pointer in A0. When the step halfword at entity +44 is 0, each one initializes the entity
 * and gets a record index from an indirect call. It turns that index into the head of a chain of
 * records, linked by a pointer at offset 0, and fills their fixed fields. On step 1, and right
 * after a successful step 0, it projects a fixed point with the SoTN_main GTE calls and lays the
 * records edge to edge across the screen, starting from the projected x. The chain head stored at
 * entity +124 is the state the two steps share. Any other step value only unwinds the stack frame.
 */
using ZalriVel.Runtime.Context;
using IMemory = ZalriVel.Runtime.Memory.IMemory;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static ZalriVel.Runtime.Interrupts;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;
using System.Runtime.CompilerServices;

namespace Recompiled {

    public static partial class SoTN_rlib {
        /// <summary>
        /// Bookcase update: each record is 124 screen units wide, and its chain head is kept at
        /// entity +124. A -1 result from the indirect call destroys the entity instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityBackgroundBookcase(CpuContext c, IMemory m) {
            // Every memory access goes through r, so the explicit cast throws if m is any other
            // IMemory.
            PSMemory r = (PSMemory)m;
            // The 112-byte frame saves S0 at +96, S1 at +100 and RA at +104. SP+24..+35 hold the
            // translation vector, SP+40 the matrix, and SP+72/+76/+80 the RotTransPers outputs.
            c.SP = c.SP - 112u;
            r.WriteU32(c.SP + 100u, c.S1);
            // S1 holds the entity pointer for the whole method, because A0 is reused as a call
            // argument.
            c.S1 = c.A0;
            r.WriteU32(c.SP + 104u, c.RA);
            r.WriteU32(c.SP + 96u, c.S0);
            // Step 0 runs init and then falls into the render path, step 1 jumps straight to
            // rendering, and any other value exits at _L_800DF0D4.
            c.V1 = r.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto _L_800DF0D4;
                }
                goto _L_800DEFA8;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1540u;
            c.RA = 2149191500u;
            RLIB_InitializeEntity(c, m);
            // The function pointer is read from a global word and called with A0=4 and A1=4
            // through Call, which dispatches to whatever address is stored there; its result comes
            // back in V0.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = r.ReadU32(c.V0 - 14408u);
            c.A1 = 4u;
            c.RA = 2149191524u;
            Call(c, m, c.V0);
            // The result is sign-extended from 16 bits, so 0xFFFF becomes 0xFFFFFFFF and matches
            // the -1 test below.
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                // This forms index*52 with shifts and adds: 2i+i=3i, then *4=12i, +i=13i, *4=52i.
                // Index 3 gives 156, which is added to a fixed table base.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = r.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // The index goes to +100 and the record address to +124. The render path reads the
                // chain head back from +124.
                r.WriteU32(c.S1 + 100u, c.A1);
                r.WriteU32(c.S1 + 124u, c.A0);
                // Bit 0x800000 is ORed into the flags at +52, and the store happens on both
                // branches.
                c.V0 = c.V0 | c.V1;
                // A zero address skips the field loop but still writes the six global bytes at
                // _L_800DF0A8.
                if (c.A0 == 0u) {
                    r.WriteU32(c.S1 + 52u, c.V0);
                    goto _L_800DF0A8;
                }
                r.WriteU32(c.S1 + 52u, c.V0);
                // These constants are loaded once for the loop. The byte pairs at +12, +24, +36
                // and +48 become (130,50), (253,50), (130,125) and (253,125), the corners of a 123
                // by 75 area.
                c.T2 = 15u;
                c.T1 = 53u;
                c.A2 = 130u;
                c.A1 = 253u;
                c.V1 = 50u;
                c.V0 = 125u;
                c.T0 = 64u;
                c.A3 = 2u;
                do {
                    Poll(c, m);
                    r.WriteU16(c.A0 + 26u, (ushort)c.T2);
                    r.WriteU16(c.A0 + 14u, (ushort)c.T1);
                    r.WriteU8(c.A0 + 36u, (byte)c.A2);
                    r.WriteU8(c.A0 + 12u, (byte)c.A2);
                    r.WriteU8(c.A0 + 48u, (byte)c.A1);
                    r.WriteU8(c.A0 + 24u, (byte)c.A1);
                    r.WriteU8(c.A0 + 25u, (byte)c.V1);
                    r.WriteU8(c.A0 + 13u, (byte)c.V1);
                    r.WriteU8(c.A0 + 49u, (byte)c.V0);
                    r.WriteU8(c.A0 + 37u, (byte)c.V0);
                    r.WriteU16(c.A0 + 38u, (ushort)c.T0);
                    r.WriteU16(c.A0 + 50u, (ushort)c.A3);
                    // The next pointer at offset 0 is followed until it is zero, so every record
                    // in the chain gets the same values.
                    c.A0 = r.ReadU32(c.A0);
                } while (c.A0 != 0u);
                // Both init exits load 16 into V0 and store it into six global bytes: three below
                // 0x80040000 and three above 0x80050000.
                c.V0 = 16u;
                goto _L_800DF0C8;
            }
            // This is reached only when the call returned -1: the entity is destroyed and the
            // frame unwinds without rendering.
            c.A0 = c.S1;
            c.RA = 2149191712u;
            DestroyEntity_rlib(c, m);
            goto _L_800DF0D4;
            _L_800DF0A8:
            c.V0 = 16u;
            _L_800DF0C8:
            c.At = 2147745792u;
            r.WriteU8(c.At - 13531u, (byte)c.V0);
            c.At = 2147745792u;
            r.WriteU8(c.At - 13530u, (byte)c.V0);
            c.At = 2147745792u;
            r.WriteU8(c.At - 13529u, (byte)c.V0);
            c.At = 2147811328u;
            r.WriteU8(c.At + 17177u, (byte)c.V0);
            c.At = 2147811328u;
            r.WriteU8(c.At + 17178u, (byte)c.V0);
            c.At = 2147811328u;
            r.WriteU8(c.At + 17179u, (byte)c.V0);
            _L_800DEFA8:
            c.A0 = 1024u;
            c.RA = 2149191780u;
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = (uint)(short)r.ReadU16(c.S1 + 6u);
            c.A0 = 128u;
            c.RA = 2149191792u;
            SoTN_main.SetGeomOffset(c, m);
            // RotMatrix builds the rotation matrix at SP+40 from a fixed angle vector in memory.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2332u;
            c.S0 = c.SP + 40u;
            c.A1 = c.S0;
            c.RA = 2149191812u;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.A1 = c.SP + 24u;
            // The translation vector is (entity +2 signed − 128, 0, 1024); for example, entity +2
            // = 300 gives x = 172.
            c.V1 = (uint)(short)r.ReadU16(c.S1 + 2u);
            c.V0 = 1024u;
            r.WriteU32(c.SP + 28u, 0u);
            r.WriteU32(c.SP + 32u, c.V0);
            c.V1 = c.V1 - 128u;
            r.WriteU32(c.SP + 24u, c.V1);
            c.RA = 2149191848u;
            SoTN_main.TransMatrix(c, m);
            // The matrix is loaded as the current rotation and translation, which RotTransPers
            // needs to be set before it is called.
            c.A0 = c.S0;
            c.RA = 2149191856u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149191864u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2324u;
            c.A1 = c.SP + 72u;
            c.A2 = c.SP + 76u;
            c.A3 = c.SP + 80u;
            c.RA = 2149191888u;
            // The fixed point is projected, and its screen x,y are written to SP+72. Only the
            // sign-extended x at SP+72 is used afterwards.
            SoTN_main.RotTransPers(c, m);
            c.V0 = (uint)(short)r.ReadU16(c.SP + 72u);
            // A non-positive x goes to _L_800DF168 to be raised; a positive x is lowered by the
            // loop below.
            if ((int)c.V0 <= 0) {
                c.A1 = c.V0;
                goto _L_800DF168;
            }
            c.A1 = c.V0;
            c.V0 = (uint)((int)c.V0 < -63 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A1 - 124u;
                goto _L_800DF1B8;
            }
            // A positive x drops by 124 until it is below -63. For example, 100 becomes -24 and
            // then -148, so the start is -148; results fall in -187..-64.
            c.V0 = c.A1 - 124u;
            while (true) {
                Poll(c, m);
                c.A1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < -63 ? 1 : 0);
                if (c.V0 != 0u) {
                    break;
                }
                c.V0 = c.A1 - 124u;
            }
            c.V0 = c.A1 - 124u;
            goto _L_800DF1B8;
            _L_800DF1B0:
            Poll(c, m);
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // A non-positive x rises by 124 while it is below -128. For example, -300 becomes -176
            // and then -52; results fall in -128..0.
            _L_800DF168:
            c.V0 = (uint)((int)c.V0 < -128 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A1 + 124u;
                goto _L_800DF1B0;
            }
            c.V0 = c.A1 + 124u;
            _L_800DF1B8:
            c.A0 = r.ReadU32(c.S1 + 124u);
            if (c.A0 == 0u) {
                c.A2 = 2u;
            } else {
                c.A2 = 2u;
                // Each record spans [x, x+124]. The left x goes to +8 and +32 and the right x to
                // +20 and +44; +10 and +22 get entity +6 plus 76, +34 and +46 get entity +6, and
                // +50 gets 2.
                c.V0 = c.A1 + 124u;
                while (true) {
                    Poll(c, m);
                    r.WriteU16(c.A0 + 32u, (ushort)c.A1);
                    r.WriteU16(c.A0 + 8u, (ushort)c.A1);
                    c.A1 = c.V0;
                    c.V0 = c.V0 << 16;
                    r.WriteU16(c.A0 + 44u, (ushort)c.A1);
                    r.WriteU16(c.A0 + 20u, (ushort)c.A1);
                    c.V1 = r.ReadU16(c.S1 + 6u);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.V1 + 76u;
                    r.WriteU16(c.A0 + 22u, (ushort)c.V1);
                    r.WriteU16(c.A0 + 10u, (ushort)c.V1);
                    c.V1 = r.ReadU16(c.S1 + 6u);
                    // The loop stops once the next left edge (the right edge just written) reaches
                    // 257. Starting at -148, records are placed at -148, -24, 100 and 224, and 348
                    // ends the loop.
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    r.WriteU16(c.A0 + 50u, (ushort)c.A2);
                    r.WriteU16(c.A0 + 46u, (ushort)c.V1);
                    r.WriteU16(c.A0 + 34u, (ushort)c.V1);
                    c.A0 = r.ReadU32(c.A0);
                    if (c.V0 == 0u) {
                        goto _L_800DF224;
                    }
                    if (c.A0 == 0u) {
                        break;
                    }
                    c.V0 = c.A1 + 124u;
                }
                c.V0 = c.A1 + 124u;
                _L_800DF224:
                if (c.A0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    do {
                        Poll(c, m);
                        r.WriteU16(c.A0 + 50u, (ushort)c.V0);
                        c.A0 = r.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            }
            _L_800DF0D4:
            c.RA = r.ReadU32(c.SP + 104u);
            c.S1 = r.ReadU32(c.SP + 100u);
            c.S0 = r.ReadU32(c.SP + 96u);
            c.SP = c.SP + 112u;
        }

        /// <summary>
        /// Furniture update: it works like the bookcase but uses a 120-unit step and a y offset of
        /// 28, with its own angle and point vectors. It writes no global bytes, and a zero record
        /// address goes straight to rendering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RLIB_EntityBackgroundFurniture(CpuContext c, IMemory m) {
            PSMemory r = (PSMemory)m;
            c.SP = c.SP - 112u;
            r.WriteU32(c.SP + 100u, c.S1);
            c.S1 = c.A0;
            r.WriteU32(c.SP + 104u, c.RA);
            r.WriteU32(c.SP + 96u, c.S0);
            c.V1 = r.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto _L_800E0190;
                }
                goto _L_800E0168;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1540u;
            c.RA = 2149192196u;
            RLIB_InitializeEntity(c, m);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = r.ReadU32(c.V0 - 14408u);
            c.A1 = 4u;
            c.RA = 2149192220u;
            Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = r.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                r.WriteU32(c.S1 + 100u, c.A1);
                r.WriteU32(c.S1 + 124u, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0u) {
                    r.WriteU32(c.S1 + 52u, c.V0);
                    goto _L_800E0168;
                }
                r.WriteU32(c.S1 + 52u, c.V0);
                c.T1 = 15u;
                c.T0 = 52u;
                c.A1 = 128u;
                c.V1 = 248u;
                c.V0 = 28u;
                c.A3 = 80u;
                c.A2 = 2u;
                // The halfword +26 is written before the loop and again for each next record
                // before the loop top, so every record gets 15.
                r.WriteU16(c.A0 + 26u, (ushort)c.T1);
                while (true) {
                    Poll(c, m);
                    // The byte pairs at +12, +24, +36 and +48 become (128,0), (248,0), (128,28)
                    // and (248,28); +14 gets 52, +38 gets 80 and +50 gets 2.
                    r.WriteU16(c.A0 + 14u, (ushort)c.T0);
                    r.WriteU8(c.A0 + 36u, (byte)c.A1);
                    r.WriteU8(c.A0 + 12u, (byte)c.A1);
                    r.WriteU8(c.A0 + 48u, (byte)c.V1);
                    r.WriteU8(c.A0 + 24u, (byte)c.V1);
                    r.WriteU8(c.A0 + 25u, (byte)0);
                    r.WriteU8(c.A0 + 13u, (byte)0);
                    r.WriteU8(c.A0 + 49u, (byte)c.V0);
                    r.WriteU8(c.A0 + 37u, (byte)c.V0);
                    r.WriteU16(c.A0 + 38u, (ushort)c.A3);
                    r.WriteU16(c.A0 + 50u, (ushort)c.A2);
                    c.A0 = r.ReadU32(c.A0);
                    if (c.A0 == 0u) {
                        goto _L_800E0168;
                    }
                    r.WriteU16(c.A0 + 26u, (ushort)c.T1);
                }
            }
            c.A0 = c.S1;
            c.RA = 2149192404u;
            DestroyEntity_rlib(c, m);
            goto _L_800E0190;
            _L_800E0168:
            c.A0 = 1024u;
            c.RA = 2149192420u;
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = (uint)(short)r.ReadU16(c.S1 + 6u);
            c.A0 = 128u;
            c.RA = 2149192432u;
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2348u;
            c.S0 = c.SP + 40u;
            c.A1 = c.S0;
            c.RA = 2149192452u;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.A1 = c.SP + 24u;
            c.V1 = (uint)(short)r.ReadU16(c.S1 + 2u);
            c.V0 = 1024u;
            r.WriteU32(c.SP + 28u, 0u);
            r.WriteU32(c.SP + 32u, c.V0);
            c.V1 = c.V1 - 128u;
            r.WriteU32(c.SP + 24u, c.V1);
            c.RA = 2149192488u;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149192496u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149192504u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2340u;
            c.A1 = c.SP + 72u;
            c.A2 = c.SP + 76u;
            c.A3 = c.SP + 80u;
            c.RA = 2149192528u;
            SoTN_main.RotTransPers(c, m);
            c.V0 = (uint)(short)r.ReadU16(c.SP + 72u);
            if ((int)c.V0 <= 0) {
                c.A1 = c.V0;
                goto _L_800E0248;
            }
            c.A1 = c.V0;
            c.V0 = (uint)((int)c.V0 < -63 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A1 - 120u;
                goto _L_800E0298;
            }
            // A positive x drops by 120 until it is below -63. For example, 100 becomes -20 and
            // then -140.
            c.V0 = c.A1 - 120u;
            while (true) {
                Poll(c, m);
                c.A1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < -63 ? 1 : 0);
                if (c.V0 != 0u) {
                    break;
                }
                c.V0 = c.A1 - 120u;
            }
            c.V0 = c.A1 - 120u;
            goto _L_800E0298;
            _L_800E0290:
            Poll(c, m);
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            _L_800E0248:
            c.V0 = (uint)((int)c.V0 < -128 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A1 + 120u;
                goto _L_800E0290;
            }
            c.V0 = c.A1 + 120u;
            _L_800E0298:
            c.A0 = r.ReadU32(c.S1 + 124u);
            if (c.A0 == 0u) {
                c.A2 = 2u;
            } else {
                c.A2 = 2u;
                // The tiling matches the bookcase with a width of 120 and y offset 28. Starting at
                // -140, records go at -140, -20, 100 and 220, and 340 stops the loop.
                c.V0 = c.A1 + 120u;
                while (true) {
                    Poll(c, m);
                    r.WriteU16(c.A0 + 32u, (ushort)c.A1);
                    r.WriteU16(c.A0 + 8u, (ushort)c.A1);
                    c.A1 = c.V0;
                    c.V0 = c.V0 << 16;
                    r.WriteU16(c.A0 + 44u, (ushort)c.A1);
                    r.WriteU16(c.A0 + 20u, (ushort)c.A1);
                    c.V1 = r.ReadU16(c.S1 + 6u);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = c.V1 + 28u;
                    r.WriteU16(c.A0 + 22u, (ushort)c.V1);
                    r.WriteU16(c.A0 + 10u, (ushort)c.V1);
                    c.V1 = r.ReadU16(c.S1 + 6u);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    r.WriteU16(c.A0 + 50u, (ushort)c.A2);
                    r.WriteU16(c.A0 + 46u, (ushort)c.V1);
                    r.WriteU16(c.A0 + 34u, (ushort)c.V1);
                    c.A0 = r.ReadU32(c.A0);
                    if (c.V0 == 0u) {
                        goto _L_800E0300;
                    }
                    if (c.A0 == 0u) {
                        break;
                    }
                    c.V0 = c.A1 + 120u;
                }
                c.V0 = c.A1 + 120u;
                _L_800E0300:
                if (c.A0 == 0u) {
                    // Records past the cutoff get +50 set to 8.
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    do {
                        Poll(c, m);
                        r.WriteU16(c.A0 + 50u, (ushort)c.V0);
                        c.A0 = r.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            }
            _L_800E0190:
            c.RA = r.ReadU32(c.SP + 104u);
            c.S1 = r.ReadU32(c.SP + 100u);
            c.S0 = r.ReadU32(c.SP + 96u);
            c.SP = c.SP + 112u;
        }

        /// <summary>
        /// This update calls the pointer at a different global with A0=17 and A1=10, and fills byte
        /// fields +4..+6, +12 and +13. It keeps the last record of the chain at entity +128 and
        /// gives it its own values, then tiles the records 56 units apart, setting only +8, +10 and
        /// +50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A1440(CpuContext c, IMemory m) {
            PSMemory r = (PSMemory)m;
            c.SP = c.SP - 112u;
            r.WriteU32(c.SP + 100u, c.S1);
            c.S1 = c.A0;
            r.WriteU32(c.SP + 104u, c.RA);
            r.WriteU32(c.SP + 96u, c.S0);
            c.V1 = r.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto _L_800E09D4;
                }
                goto _L_800E09A8;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1540u;
            c.RA = 2149192836u;
            RLIB_InitializeEntity(c, m);
            c.A0 = 17u;
            c.V0 = 2147745792u;
            // This function pointer comes from a neighbouring global word, and the argument pair
            // is different from the two updates above.
            c.V0 = r.ReadU32(c.V0 - 14368u);
            c.A1 = 10u;
            c.RA = 2149192860u;
            Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
            } else {
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = r.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                r.WriteU32(c.S1 + 100u, c.A1);
                r.WriteU32(c.S1 + 124u, c.A0);
                c.V0 = c.V0 | c.V1;
                if (c.A0 == 0u) {
                    r.WriteU32(c.S1 + 52u, c.V0);
                } else {
                    r.WriteU32(c.S1 + 52u, c.V0);
                    c.A2 = 24u;
                    c.A1 = 64u;
                    c.V1 = 96u;
                    c.V0 = 19u;
                    do {
                        Poll(c, m);
                        // S0 tracks the current record, so after the loop it holds the last record
                        // of the chain.
                        c.S0 = c.A0;
                        r.WriteU8(c.A0 + 12u, (byte)c.A2);
                        r.WriteU8(c.A0 + 13u, (byte)c.A1);
                        r.WriteU8(c.A0 + 6u, (byte)0);
                        r.WriteU8(c.A0 + 5u, (byte)0);
                        r.WriteU8(c.A0 + 4u, (byte)0);
                        r.WriteU16(c.A0 + 38u, (ushort)c.V1);
                        r.WriteU16(c.A0 + 50u, (ushort)c.V0);
                        c.A0 = r.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
                c.A0 = c.S0;
                c.V0 = 255u;
                // The last record is stored at entity +128 and given +12=255, +13=48, +8=0 and +10
                // = entity +6 plus 112. The render path later rewrites it.
                r.WriteU32(c.S1 + 128u, c.A0);
                r.WriteU8(c.A0 + 12u, (byte)c.V0);
                c.V0 = 48u;
                r.WriteU8(c.A0 + 13u, (byte)c.V0);
                r.WriteU16(c.A0 + 8u, (ushort)0);
                c.V1 = r.ReadU16(c.S1 + 6u);
                c.V0 = 96u;
                r.WriteU16(c.A0 + 38u, (ushort)c.V0);
                c.V0 = 19u;
                r.WriteU8(c.A0 + 6u, (byte)0);
                r.WriteU8(c.A0 + 5u, (byte)0);
                r.WriteU8(c.A0 + 4u, (byte)0);
                r.WriteU16(c.A0 + 50u, (ushort)c.V0);
                c.V1 = c.V1 + 112u;
                r.WriteU16(c.A0 + 10u, (ushort)c.V1);
                goto _L_800E09A8;
            }
            c.A0 = c.S1;
            c.RA = 2149193080u;
            DestroyEntity_rlib(c, m);
            goto _L_800E09D4;
            _L_800E09A8:
            c.A0 = 1024u;
            c.RA = 2149193096u;
            SoTN_main.SetGeomScreen(c, m);
            c.A1 = (uint)(short)r.ReadU16(c.S1 + 6u);
            c.A0 = 128u;
            c.RA = 2149193108u;
            SoTN_main.SetGeomOffset(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2364u;
            c.S0 = c.SP + 40u;
            c.A1 = c.S0;
            c.RA = 2149193128u;
            SoTN_main.RotMatrix(c, m);
            c.A0 = c.S0;
            c.A1 = c.SP + 24u;
            c.V1 = (uint)(short)r.ReadU16(c.S1 + 2u);
            c.V0 = 1024u;
            r.WriteU32(c.SP + 28u, 0u);
            r.WriteU32(c.SP + 32u, c.V0);
            c.V1 = c.V1 - 128u;
            r.WriteU32(c.SP + 24u, c.V1);
            c.RA = 2149193164u;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149193172u;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 2149193180u;
            SoTN_main.SetTransMatrix(c, m);
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2356u;
            c.A1 = c.SP + 72u;
            c.A2 = c.SP + 76u;
            c.A3 = c.SP + 80u;
            c.RA = 2149193204u;
            SoTN_main.RotTransPers(c, m);
            c.V0 = (uint)(short)r.ReadU16(c.SP + 72u);
            if ((int)c.V0 <= 0) {
                c.A1 = c.V0;
                goto _L_800E0950;
            }
            c.A1 = c.V0;
            c.V0 = (uint)((int)c.V0 < -63 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A1 - 56u;
                goto _L_800E09A0;
            }
            // A positive x drops by 56 until it is below -63. For example, 100 becomes 44, then
            // -12, then -68.
            c.V0 = c.A1 - 56u;
            while (true) {
                Poll(c, m);
                c.A1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < -63 ? 1 : 0);
                if (c.V0 != 0u) {
                    break;
                }
                c.V0 = c.A1 - 56u;
            }
            c.V0 = c.A1 - 56u;
            goto _L_800E09A0;
            _L_800E0998:
            Poll(c, m);
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            _L_800E0950:
            c.V0 = (uint)((int)c.V0 < -128 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = c.A1 + 56u;
                goto _L_800E0998;
            }
            c.V0 = c.A1 + 56u;
            _L_800E09A0:
            c.A0 = r.ReadU32(c.S1 + 124u);
            if (c.A0 == 0u) {
                c.V0 = c.A1 + 56u;
            } else {
                // Only +8 (left x), +10 (entity +6) and +50 (19) are set per record. Starting at
                // -68, records go at -68, -12, 44, 100, 156 and 212, and 268 stops the loop.
                c.V0 = c.A1 + 56u;
                c.A2 = 19u;
                while (true) {
                    Poll(c, m);
                    r.WriteU16(c.A0 + 8u, (ushort)c.A1);
                    c.A1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = r.ReadU16(c.S1 + 6u);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    r.WriteU16(c.A0 + 50u, (ushort)c.A2);
                    r.WriteU16(c.A0 + 10u, (ushort)c.V1);
                    c.A0 = r.ReadU32(c.A0);
                    if (c.V0 == 0u) {
                        goto _L_800E0AF0;
                    }
                    if (c.A0 == 0u) {
                        break;
                    }
                    c.V0 = c.A1 + 56u;
                }
                c.V0 = c.A1 + 56u;
                _L_800E0AF0:
                if (c.A0 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    do {
                        Poll(c, m);
                        r.WriteU16(c.A0 + 50u, (ushort)c.V0);
                        c.A0 = r.ReadU32(c.A0);
                    } while (c.A0 != 0u);
                }
            }
            // The record kept at entity +128 is reloaded after tiling, so its fixed values replace
            // any the loop wrote to it: +8 becomes 0 and +10 becomes entity +6 plus 64.
            c.A0 = r.ReadU32(c.S1 + 128u);
            c.V0 = 255u;
            r.WriteU8(c.A0 + 12u, (byte)c.V0);
            c.V0 = 48u;
            r.WriteU8(c.A0 + 13u, (byte)c.V0);
            r.WriteU16(c.A0 + 8u, (ushort)0);
            c.V1 = r.ReadU16(c.S1 + 6u);
            c.V0 = 96u;
            r.WriteU16(c.A0 + 38u, (ushort)c.V0);
            c.V0 = 19u;
            r.WriteU8(c.A0 + 6u, (byte)0);
            r.WriteU8(c.A0 + 5u, (byte)0);
            r.WriteU8(c.A0 + 4u, (byte)0);
            r.WriteU16(c.A0 + 50u, (ushort)c.V0);
            c.V1 = c.V1 + 64u;
            r.WriteU16(c.A0 + 10u, (ushort)c.V1);
            _L_800E09D4:
            c.RA = r.ReadU32(c.SP + 104u);
            c.S1 = r.ReadU32(c.SP + 100u);
            c.S0 = r.ReadU32(c.SP + 96u);
            c.SP = c.SP + 112u;
        }
    }
}
