/*
 * Runs one frame of an entity whose record address arrives in A0 and is kept in S3, choosing its
 * work by the step halfword at S3+44. Every frame it first copies two halfwords from just before
 * the record into the record's +2 and +6 fields. Step 0 initializes the entity. Step 1 obtains a
 * linked chain of records addressed as a base plus 52 times an index kept at S3+100. Step 2 stacks
 * the chain's pieces into a strip, and step 3 either hides the chain or places it at the entity,
 * straight or bent by the angle at S3+140. The local functions share the outer method's registers
 * and stack frame, so they rely on S3, S1, A1 and the saved slots staying as the outer code leaves
 * them.
 */
namespace Recompiled;

public static partial class SoTN_no1 {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801BBD90(
        ZalriVel.Runtime.Context.CpuContext c,
        ZalriVel.Runtime.Memory.IMemory m
    ) {
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves a 192-byte frame. Offsets 152 to 188 hold the saved S0-S7, FP and RA, which are
        // restored from the same slots before the frame is released.
        c.SP = c.SP - 192u;
        // S3 must be saved before it is replaced by the record address from A0, because the
        // caller's S3 is restored from this slot on exit.
        mem.WriteU32(c.SP + 164u, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 188u, c.RA);
        mem.WriteU32(c.SP + 184u, c.FP);
        mem.WriteU32(c.SP + 180u, c.S7);
        mem.WriteU32(c.SP + 176u, c.S6);
        mem.WriteU32(c.SP + 172u, c.S5);
        mem.WriteU32(c.SP + 168u, c.S4);
        mem.WriteU32(c.SP + 160u, c.S2);
        mem.WriteU32(c.SP + 156u, c.S1);
        mem.WriteU32(c.SP + 152u, c.S0);
        c.A1 = 2149253120u;
        c.A1 = c.A1 + 18352u;
        // Each left/right pair loads or stores a 32-bit word without needing word alignment, so
        // these lines copy 8 bytes of a fixed table into the frame at offset 112.
        c.V0 = mem.ReadWordLeft(c.V0, c.A1 + 3u);
        c.V0 = mem.ReadWordRight(c.V0, c.A1);
        c.V1 = mem.ReadWordLeft(c.V1, c.A1 + 7u);
        c.V1 = mem.ReadWordRight(c.V1, c.A1 + 4u);
        mem.WriteWordLeft(c.SP + 115u, c.V0);
        mem.WriteWordRight(c.SP + 112u, c.V0);
        mem.WriteWordLeft(c.SP + 119u, c.V1);
        mem.WriteWordRight(c.SP + 116u, c.V1);
        // The halfwords 186 and 182 bytes before the record go to +2 and +6, and the second is
        // lowered by 34. A source value of 100 gives 66 at +6.
        c.V1 = mem.ReadU16(c.S3 - 186u);
        c.V0 = mem.ReadU16(c.S3 - 182u);
        mem.WriteU16(c.S3 + 2u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S3 + 44u);
        c.V0 = c.V0 - 34u;
        mem.WriteU16(c.S3 + 6u, (ushort)c.V0);
        c.V0 = 1u;
        // A1 is still 8 when step 3 reaches UpdateChain and BendPrimitives, which write it to +50
        // and use it as the segment length.
        c.A1 = 8u;
        // In step 1, success advances the step to 2. A failed allocation or setup destroys the
        // entity instead, with the record address passed in A0.
        if (c.V1 == c.V0) {
            if (CreatePrimitives()) {
                c.V0 = mem.ReadU16(c.S3 + 44u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
            } else {
                c.A0 = c.S3;
                c.RA = 2149302416u;
                DestroyEntity_no1(c, m);
            }
        } else {
            // The step is read as an unsigned halfword and 1 was handled above, so this signed
            // test only catches 0. Steps above 3 do nothing this frame.
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    // Step 0 passes a fixed table address to InitializeEntity_no1 and clears +86.
                    // The step value itself is not changed here.
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 2552u;
                    c.RA = 2149301844u;
                    InitializeEntity_no1(c, m);
                    mem.WriteU16(c.S3 + 86u, (ushort)0);
                }
            } else {
                c.V0 = 3u;
                if (c.V1 == 2u) {
                    LayOutPrimitives();
                } else if (c.V1 == 3u) {
                    UpdateChain();
                }
            }
        }
        c.RA = mem.ReadU32(c.SP + 188u);
        c.FP = mem.ReadU32(c.SP + 184u);
        c.S7 = mem.ReadU32(c.SP + 180u);
        c.S6 = mem.ReadU32(c.SP + 176u);
        c.S5 = mem.ReadU32(c.SP + 172u);
        c.S4 = mem.ReadU32(c.SP + 168u);
        c.S3 = mem.ReadU32(c.SP + 164u);
        c.S2 = mem.ReadU32(c.SP + 160u);
        c.S1 = mem.ReadU32(c.SP + 156u);
        c.S0 = mem.ReadU32(c.SP + 152u);
        c.SP = c.SP + 192u;

        // Requests a chain by calling through a fixed table word with A0 = 4 and A1 = 32, then
        // fills the first three records and every later one. Returns false when the index is -1 or
        // when either call through the second table word returns zero.
        bool CreatePrimitives() {
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14368u);
            c.A1 = 32u;
            c.RA = 2149301876u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Only the low 16 bits of the result count, sign-extended, so a return of 0xFFFF
            // becomes -1 and means failure.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A0 << 1;
            if (c.A0 == uint.MaxValue) {
                return false;
            }
            // The shifts and adds compute index times 52 as ((3a << 2) + a) << 2. Index 5 gives
            // 260, which is added to the fixed base to reach the chain's first record.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            // The index is kept at +100 for later steps, and bit 0x800000 is set in the flag word
            // at +52. Both writes happen before the following call is checked.
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S3 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S3 + 52u, c.V0);
            c.V0 = 2147745792u;
            // The routine behind this second table word is called with a record in A0, and a zero
            // result ends setup with false.
            c.V0 = mem.ReadU32(c.V0 - 14340u);
            c.A0 = c.S1;
            c.RA = 2149301964u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.T0 = c.V0;
            c.V0 = 7u;
            if (c.T0 == 0u) {
                return false;
            }
            mem.WriteU8(c.S1 + 7u, (byte)c.V0);
            // Copies the block starting 4 bytes past the address held in a fixed word into the
            // frame at SP+16. The loop moves five 16-byte chunks until the source reaches offset
            // 84, and the tail adds 12 more bytes, 92 in all.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15492u);
            c.A3 = c.SP + 16u;
            c.A2 = c.V0 + 4u;
            c.T1 = c.V0 + 84u;
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU32(c.A2);
                c.V1 = mem.ReadU32(c.A2 + 4u);
                c.A0 = mem.ReadU32(c.A2 + 8u);
                c.A1 = mem.ReadU32(c.A2 + 12u);
                mem.WriteU32(c.A3, c.V0);
                mem.WriteU32(c.A3 + 4u, c.V1);
                mem.WriteU32(c.A3 + 8u, c.A0);
                mem.WriteU32(c.A3 + 12u, c.A1);
                c.A2 = c.A2 + 16u;
                if (c.A2 == c.T1) {
                    break;
                }
                c.A3 = c.A3 + 16u;
            }
            // The loop breaks before advancing A3 on its last pass, so it is advanced here to
            // follow the fifth chunk.
            c.A3 = c.A3 + 16u;
            c.V0 = mem.ReadU32(c.A2);
            c.V1 = mem.ReadU32(c.A2 + 4u);
            c.A0 = mem.ReadU32(c.A2 + 8u);
            mem.WriteU32(c.A3, c.V0);
            mem.WriteU32(c.A3 + 4u, c.V1);
            mem.WriteU32(c.A3 + 8u, c.A0);
            // The copied block is patched before SetDrawEnv gets it along with the second call's
            // result. Halfwords at offsets 0 to 10 become 0, 256, 32, 256, 0 and 256, byte 24
            // becomes 1 and bytes 25 to 27 become 0.
            c.A0 = c.T0;
            c.A1 = c.SP + 16u;
            c.V0 = 1u;
            mem.WriteU8(c.SP + 40u, (byte)c.V0);
            c.V0 = 32u;
            mem.WriteU16(c.SP + 20u, (ushort)c.V0);
            c.V0 = 256u;
            mem.WriteU8(c.SP + 41u, (byte)0);
            mem.WriteU8(c.SP + 42u, (byte)0);
            mem.WriteU8(c.SP + 43u, (byte)0);
            mem.WriteU16(c.SP + 16u, (ushort)0);
            mem.WriteU16(c.SP + 18u, (ushort)c.V0);
            mem.WriteU16(c.SP + 22u, (ushort)c.V0);
            mem.WriteU16(c.SP + 24u, (ushort)0);
            mem.WriteU16(c.SP + 26u, (ushort)c.V0);
            c.RA = 2149302132u;
            SoTN_main.SetDrawEnv(c, m);
            // The first record gets 287 at +38 and 8 at +50. The walk then follows the pointer at
            // +0, the link every chain walk in this file uses, and a null link ends a walk.
            c.V0 = 287u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14340u);
            c.A0 = c.S1;
            c.RA = 2149302172u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // The second record must also pass the second table call; it then gets 7 at +7, 289 at
            // +38 and 2056 at +50.
            if (c.V0 == 0u) {
                c.V0 = 7u;
                return false;
            }
            c.V0 = 7u;
            mem.WriteU8(c.S1 + 7u, (byte)c.V0);
            c.V0 = 289u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 2056u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            // The third record is saved at S3+124 as the head that later steps start from. Its +36
            // and +48 are copied back from +12 and +24, so they become 0 and 16.
            mem.WriteU32(c.S3 + 124u, c.S1);
            mem.WriteU8(c.S1 + 12u, (byte)0);
            c.V1 = mem.ReadU8(c.S1 + 12u);
            c.V0 = 16u;
            mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 47u;
            mem.WriteU16(c.S1 + 14u, (ushort)c.V0);
            c.V0 = 16u;
            mem.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.A0 = mem.ReadU8(c.S1 + 24u);
            c.V0 = 255u;
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);
            c.V0 = 105u;
            mem.WriteU8(c.S1 + 13u, (byte)0);
            mem.WriteU8(c.S1 + 25u, (byte)0);
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            mem.WriteU8(c.S1 + 36u, (byte)c.V1);
            mem.WriteU8(c.S1 + 48u, (byte)c.A0);
            // A chain that ends at the third record still counts as success.
            c.S1 = mem.ReadU32(c.S1);
            c.T2 = 270u;
            if (c.S1 == 0u) {
                return true;
            }
            // Every record after the third gets the same values. The bytes are 62 at +12 and +36,
            // 64 at +24 and +48, 192 at +13 and +25, and 208 (192 + 16) at +37 and +49. The
            // halfwords are 270, 47, 288 and 0 at +26, +14, +38 and +50.
            c.T1 = 47u;
            c.T0 = 62u;
            c.A3 = 64u;
            c.A1 = 192u;
            c.A2 = 288u;
            mem.WriteU8(c.S1 + 12u, (byte)c.T0);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.S1 + 12u);
                mem.WriteU8(c.S1 + 24u, (byte)c.A3);
                c.A0 = mem.ReadU8(c.S1 + 24u);
                mem.WriteU8(c.S1 + 13u, (byte)c.A1);
                c.V1 = mem.ReadU8(c.S1 + 13u);
                mem.WriteU16(c.S1 + 26u, (ushort)c.T2);
                mem.WriteU16(c.S1 + 14u, (ushort)c.T1);
                mem.WriteU8(c.S1 + 25u, (byte)c.A1);
                mem.WriteU16(c.S1 + 38u, (ushort)c.A2);
                mem.WriteU16(c.S1 + 50u, (ushort)0);
                c.V1 = c.V1 + 16u;
                mem.WriteU8(c.S1 + 36u, (byte)c.V0);
                mem.WriteU8(c.S1 + 48u, (byte)c.A0);
                mem.WriteU8(c.S1 + 37u, (byte)c.V1);
                mem.WriteU8(c.S1 + 49u, (byte)c.V1);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0u) {
                    return true;
                }
                mem.WriteU8(c.S1 + 12u, (byte)c.T0);
            }
        }

        void LayOutPrimitives() {
            // Recomputes the first record's address from the index at +100, as CreatePrimitives
            // did, then writes 0 to its +50 and 2048 to the second record's +50.
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
            mem.WriteU16(c.S1 + 50u, (ushort)0);
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = 2048u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            // The walk starts at the record after the head stored at +124, so the head itself is
            // left as CreatePrimitives set it.
            c.S1 = mem.ReadU32(c.S3 + 124u);
            c.S4 = 0u;
            c.S1 = mem.ReadU32(c.S1);
            c.S2 = 0u;
            if (c.S1 != 0u) {
                c.A0 = 270u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // The halfwords at +8, +20, +32 and +44 take x 0 or 2, and those at +10, +22,
                    // +34 and +46 take y S2 or S2 + 16. Each piece's bottom becomes the next
                    // piece's top, so with S2 starting at 0 the second piece spans 16 to 32.
                    mem.WriteU16(c.S1 + 32u, (ushort)c.S4);
                    c.V0 = mem.ReadU16(c.S1 + 32u);
                    mem.WriteU16(c.S1 + 10u, (ushort)c.S2);
                    c.V1 = mem.ReadU16(c.S1 + 10u);
                    mem.WriteU16(c.S1 + 26u, (ushort)c.A0);
                    mem.WriteU16(c.S1 + 8u, (ushort)c.S4);
                    mem.WriteU16(c.S1 + 22u, (ushort)c.S2);
                    c.V0 = c.V0 + 2u;
                    c.V1 = c.V1 + 16u;
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                    mem.WriteU16(c.S1 + 34u, (ushort)c.V1);
                    c.S1 = mem.ReadU32(c.S1);
                    c.S2 = c.V1;
                    if (c.S1 == 0u) {
                        break;
                    }
                }
            }
            // Clearing +46 makes UpdateChain's one-time setup run on its first frame before the
            // step becomes 3.
            c.V0 = mem.ReadU16(c.S3 + 44u);
            mem.WriteU16(c.S3 + 46u, (ushort)0);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 44u, (ushort)c.V0);
        }

        void UpdateChain() {
            // While +46 is 0, the first two records get +50 from A1, and every record after the
            // head gets 192 at +13 and +25 and 200 at +37 and +49. Incrementing +46 keeps this
            // from running again on later frames.
            c.V0 = mem.ReadU16(c.S3 + 46u);
            if (c.V0 == 0u) {
                c.V0 = mem.ReadU32(c.S3 + 100u);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 2148007936u;
                c.V0 = c.V0 + 28652u;
                c.S1 = c.V1 + c.V0;
                mem.WriteU16(c.S1 + 50u, (ushort)c.A1);
                c.S1 = mem.ReadU32(c.S1);
                mem.WriteU16(c.S1 + 50u, (ushort)c.A1);
                c.S1 = mem.ReadU32(c.S3 + 124u);
                c.S1 = mem.ReadU32(c.S1);
                c.V0 = 200u;
                if (c.S1 != 0u) {
                    c.V1 = 192u;
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        mem.WriteU8(c.S1 + 25u, (byte)c.V1);
                        mem.WriteU8(c.S1 + 13u, (byte)c.V1);
                        mem.WriteU8(c.S1 + 49u, (byte)c.V0);
                        mem.WriteU8(c.S1 + 37u, (byte)c.V0);
                        c.S1 = mem.ReadU32(c.S1);
                    } while (c.S1 != 0u);
                }
                c.V0 = mem.ReadU16(c.S3 + 46u);
                c.V0 = c.V0 + 1u;
                mem.WriteU16(c.S3 + 46u, (ushort)c.V0);
            }
            // If bit 0x100 of the x halfword at +2 is set, or the signed y at +6 is negative, the
            // whole chain from the head is hidden. Otherwise PositionPrimitives gets x in A0 and y
            // in V0 and V1.
            c.A0 = mem.ReadU16(c.S3 + 2u);
            c.V0 = c.A0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = (uint)(short)mem.ReadU16(c.S3 + 6u);
                c.V1 = c.V0;
                if ((int)c.V0 >= 0) {
                    PositionPrimitives();
                    return;
                }
            }
            c.S1 = mem.ReadU32(c.S3 + 124u);
            HidePrimitives();
        }

        // Writes 8 to +50 of the record in S1 and of every record linked after it. A null S1
        // writes nothing.
        void HidePrimitives() {
            c.V0 = 8u;
            if (c.S1 == 0u) {
                return;
            }
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S1 = mem.ReadU32(c.S1);
                if (c.S1 == 0u) {
                    return;
                }
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            }
        }

        void PositionPrimitives() {
            // S7 and S5 start at 0 so BendPrimitives computes its bend step on its first piece.
            c.S7 = 0u;
            c.S5 = 0u;
            c.S2 = c.V1;
            // A y of 241 or more is folded into 240 to 255 by keeping its low 4 bits: 300 gives
            // (300 & 15) | 240 = 252. S4 is x minus 4.
            c.V0 = (uint)((int)c.V0 < 241 ? 1 : 0);
            c.S4 = c.A0 - 4u;
            if (c.V0 == 0u) {
                c.V0 = c.S2 & 15u;
                c.S2 = c.V0 | 240u;
            }
            bool storeAngle = true;
            // When the byte 53 bytes before the record is nonzero and the word 176 bytes before it
            // is negative, the angle at +140 grows by 96. Otherwise it steps 48 toward zero, and 0
            // becomes 48 only while that byte is nonzero. A step of 48 can cross zero: 100 becomes
            // 52, then 4, then -44.
            c.V0 = mem.ReadU8(c.S3 - 53u);
            if (c.V0 != 0u) {
                c.V0 = mem.ReadU32(c.S3 - 176u);
                if ((int)c.V0 < 0) {
                    c.V0 = mem.ReadU16(c.S3 + 140u);
                    c.V0 = c.V0 + 96u;
                } else {
                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 140u);
                    c.V1 = c.V0;
                    if ((int)c.V0 <= 0) {
                        c.V0 = c.V1 + 48u;
                    } else {
                        c.V0 = c.V1 - 48u;
                    }
                }
            } else {
                c.V1 = (uint)(short)mem.ReadU16(c.S3 + 140u);
                c.V0 = c.V1;
                if (c.V1 == 0u) {
                    storeAngle = false;
                } else if ((int)c.V1 > 0) {
                    c.V0 = c.V0 - 48u;
                } else {
                    c.V0 = c.V0 + 48u;
                }
            }
            if (storeAngle) {
                mem.WriteU16(c.S3 + 140u, (ushort)c.V0);
            }
            // A nonzero angle after the update bends the chain. Zero draws the head as one upright
            // piece and hides every record after it.
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 140u);
            c.S1 = mem.ReadU32(c.S3 + 124u);
            if (c.V0 != 0u) {
                c.V0 = 8u;
                BendPrimitives();
                return;
            }
            // The head becomes a 16-wide quad from x S4 to S4 + 16, with its bottom at S2 and its
            // top at S2 - 240, and +50 is set to 2.
            mem.WriteU16(c.S1 + 34u, (ushort)c.S2);
            c.A0 = mem.ReadU16(c.S1 + 34u);
            c.V0 = 2u;
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.V0 = 105u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = 255u;
            mem.WriteU16(c.S1 + 8u, (ushort)c.S4);
            mem.WriteU8(c.S1 + 49u, (byte)c.V0);
            mem.WriteU8(c.S1 + 37u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 8u);
            mem.WriteU16(c.S1 + 32u, (ushort)c.S4);
            c.V1 = mem.ReadU16(c.S1 + 32u);
            mem.WriteU16(c.S1 + 46u, (ushort)c.S2);
            c.A0 = c.A0 - 240u;
            c.V0 = c.V0 + 16u;
            c.V1 = c.V1 + 16u;
            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            mem.WriteU16(c.S1 + 44u, (ushort)c.V1);
            mem.WriteU16(c.S1 + 22u, (ushort)c.A0);
            mem.WriteU16(c.S1 + 10u, (ushort)c.A0);
            // The halfword at a fixed address plus the top y must reach 768, or the top is moved
            // to 768 minus that halfword. For example, 600 and a top of 100 sum to 700, so the top
            // becomes 168.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 12434u);
            c.V0 = mem.ReadU16(c.S1 + 10u);
            c.V0 = c.V1 + c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 768 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 768u;
            } else {
                c.V0 = 768u - c.V1;
                mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
            }
            // The low bytes of bottom and top y give the height, which is subtracted from the 255
            // at +37 and stored at +13 and +25. A bottom of 250 and a top of 10 give 255 - 240 =
            // 15, and the byte arithmetic wraps.
            c.V0 = mem.ReadU8(c.S1 + 34u);
            c.A0 = mem.ReadU8(c.S1 + 10u);
            c.V1 = mem.ReadU8(c.S1 + 37u);
            c.V0 = c.V0 - c.A0;
            c.V1 = c.V1 - c.V0;
            mem.WriteU8(c.S1 + 25u, (byte)c.V1);
            mem.WriteU8(c.S1 + 13u, (byte)c.V1);
            c.S1 = mem.ReadU32(c.S1);
            HidePrimitives();
        }

        // Hides the head with the 8 passed in V0, then lays the records after it end to end from
        // the anchor (S4, S2). Each record is a 4-wide segment whose direction comes from the
        // angle S6, kept in 0 to 4095.
        void BendPrimitives() {
            mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
            c.S6 = mem.ReadU16(c.S3 + 140u);
            c.S1 = mem.ReadU32(c.S1);
            c.S6 = c.S6 & 4095u;
            if (c.S1 == 0u) {
                return;
            }
            // FP is the segment length: the sign-extended low half of A1, which on the step-3 path
            // still holds the 8 set before the dispatch.
            c.V0 = c.A1 << 16;
            c.FP = (uint)((int)c.V0 >> 16);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.S0 = c.S6 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.V0 = 14u;
                c.T3 = 250u;
                mem.WriteU16(c.S1 + 26u, (ushort)c.V0);
                c.V0 = 254u;
                mem.WriteU8(c.S1 + 12u, (byte)c.T3);
                mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                mem.WriteU8(c.S1 + 48u, (byte)c.V0);
                c.V0 = 105u;
                mem.WriteU8(c.S1 + 36u, (byte)c.T3);
                mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 32u, (ushort)c.S4);
                mem.WriteU16(c.S1 + 34u, (ushort)c.S2);
                c.RA = 2149303324u;
                // The >> 12 treats the sine and cosine results as fractions of 4096, so the upper
                // end is the anchor plus (-FP*sin, -FP*cos) >> 12. With length 8 and rcos giving
                // 4096 at angle 0, the end lands 8 above the anchor.
                SoTN_main.rsin(c, m);
                long sinProduct = (long)(int)c.FP * (long)(int)c.V0;
                c.LO = (uint)sinProduct;
                c.HI = (uint)(sinProduct >> 32);
                // A0 is reloaded with the angle before rcos because S0 is overwritten with the x
                // offset first.
                c.A0 = c.S0;
                c.S0 = c.LO;
                c.S0 = 0u - c.S0;
                c.S0 = (uint)((int)c.S0 >> 12);
                c.RA = 2149303348u;
                SoTN_main.rcos(c, m);
                long cosProduct = (long)(int)c.FP * (long)(int)c.V0;
                c.LO = (uint)cosProduct;
                c.HI = (uint)(cosProduct >> 32);
                c.S0 = c.S4 + c.S0;
                // The x values at +8 and +32 are each paired with one 4 greater at +20 and +44,
                // making the segment 4 wide. +22 copies the new top y and +46 copies the bottom.
                mem.WriteU16(c.S1 + 8u, (ushort)c.S0);
                c.V0 = mem.ReadU16(c.S1 + 8u);
                c.V1 = mem.ReadU16(c.S1 + 34u);
                c.V0 = c.V0 + 4u;
                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 46u, (ushort)c.V1);
                c.V0 = c.LO;
                c.V0 = 0u - c.V0;
                c.V0 = (uint)((int)c.V0 >> 12);
                c.V0 = c.S2 + c.V0;
                mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 32u);
                c.A0 = mem.ReadU16(c.S1 + 10u);
                c.V0 = c.V0 + 4u;
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                mem.WriteU16(c.S1 + 22u, (ushort)c.A0);
                // On the first piece and every fourth after it, ratan2 gets A0 = the upper end's x
                // + 4 minus the entity x at +2, and A1 = 16. Its difference from S6 above 2048
                // becomes 4096 minus it, and one below -2048 gains 4096. A quarter of the result,
                // truncated toward zero by adding 3 to negatives, is the step S5.
                if (c.S7 == 0u) {
                    c.S7 = 4u;
                    c.A1 = 16u;
                    c.A0 = (uint)(short)mem.ReadU16(c.S1 + 8u);
                    c.V0 = (uint)(short)mem.ReadU16(c.S3 + 2u);
                    c.A0 = c.A0 + 4u;
                    c.A0 = c.A0 - c.V0;
                    c.RA = 2149303452u;
                    SoTN_main.ratan2(c, m);
                    c.V1 = c.V0 - c.S6;
                    c.V0 = c.V1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                    c.S5 = c.V1;
                    if (c.V0 == 0u) {
                        c.V0 = 4096u;
                        c.S5 = c.V0 - c.V1;
                    }
                    c.V0 = c.S5 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if ((int)c.V0 < -2048) {
                        c.S5 = c.S5 + 4096u;
                        c.V0 = c.S5 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                    }
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 3u;
                    }
                    // The shift is unsigned, but only the low 12 bits of S6 + S5 are kept, so S5
                    // acts as the signed quarter: -100 becomes -97 and then -25.
                    c.S5 = c.V0 >> 2;
                }
                // The upper end becomes the next piece's anchor, and +50 = 2 marks this piece
                // before the stop tests.
                c.V0 = c.S6 + c.S5;
                c.S6 = c.V0 & 4095u;
                c.S4 = mem.ReadU16(c.S1 + 8u);
                c.S2 = mem.ReadU16(c.S1 + 10u);
                c.V1 = (uint)(short)mem.ReadU16(c.S1 + 34u);
                c.V0 = 2u;
                // A piece whose lower end at +34 is below -16 as a signed value is the last one
                // placed.
                c.V1 = (uint)((int)c.V1 < -16 ? 1 : 0);
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                if (c.V1 != 0u) {
                    c.S1 = mem.ReadU32(c.S1);
                    break;
                }
                // The same 768 floor as the straight head applies here: a piece whose top falls
                // short is clamped and ends the chain.
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU16(c.V1 + 12434u);
                c.V0 = mem.ReadU16(c.S1 + 10u);
                c.V0 = c.V1 + c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 768 ? 1 : 0);
                if (c.V0 != 0u) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = 768u - c.V1;
                    mem.WriteU16(c.S1 + 10u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
                    c.S1 = mem.ReadU32(c.S1);
                    break;
                }
                c.S1 = mem.ReadU32(c.S1);
                // S7 counts down from 4, so the step is recomputed on the first, fifth, ninth
                // piece and so on.
                c.S7 = c.S7 - 1u;
                if (c.S1 == 0u) {
                    break;
                }
            }
            c.V0 = 8u;
            // After either early stop, S1 points at the piece after the one just placed. That piece
            // is set to 8 along with every piece after it.
            while (c.S1 != 0u) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16(c.S1 + 50u, (ushort)c.V0);
                c.S1 = mem.ReadU32(c.S1);
            }
        }
    }
}
