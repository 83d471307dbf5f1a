/*
 * Runs one frame of a step-driven sequence for the object whose pointer sits at a fixed global
 * address, choosing the work by the 16-bit step number at offset 46. Step 0 gets a list of nodes
 * from a function pointer, links them to the object and fills them with size, colour and position
 * data. Step 1 sets the colour bytes of the first node. Step 2 grows and moves the first two nodes
 * on a frame counter. Step 3 fades them through PrimDecreaseBrightness_np3. Steps 0 to 2 advance
 * the step through one shared tail, and the result goes back in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void OwlKnightDeathAnim_np3(CpuContext c, IMemory m) {
        var s = (PSMemory)m;
        // A1 holds the object pointer read from the fixed global; every branch reads its step from
        // offset 46 and its node pointer from offset 124.
        c.A1 = 2147942400u;
        c.A1 = s.ReadU32(c.A1 - 15432u);
        // RA is saved at SP+16 in a 24-byte frame and restored at the end, because the dispatched
        // call and PrimDecreaseBrightness_np3 both overwrite RA.
        c.SP = c.SP - 24u;
        s.WriteU32(c.SP + 16u, c.RA);
        c.V1 = s.ReadU16(c.A1 + 46u);
        c.V0 = 0u + 1u;
        // Steps that finish set this flag instead of returning, so the tail adds one to the step
        // and leaves V0 at 0.
        bool advanceStep = false;
        // Step 1 sets bytes 4-6 of the first node to 32 and bytes 28-30 to 160. It then copies the
        // whole words at 4 and 28 to 16 and 40, so bytes 7 and 31 are copied as well.
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            c.A2 = s.ReadU32(c.A1 + 124u);
            c.V0 = 0u + 32u;
            s.WriteU8(c.A2 + 6u, (byte)c.V0);
            s.WriteU8(c.A2 + 5u, (byte)c.V0);
            s.WriteU8(c.A2 + 4u, (byte)c.V0);
            c.V0 = 0u + 160u;
            s.WriteU8(c.A2 + 30u, (byte)c.V0);
            s.WriteU8(c.A2 + 29u, (byte)c.V0);
            s.WriteU8(c.A2 + 28u, (byte)c.V0);
            c.V0 = s.ReadU32(c.A2 + 4u);
            c.V1 = s.ReadU32(c.A2 + 28u);
            s.WriteU32(c.A2 + 16u, c.V0);
            s.WriteU32(c.A2 + 40u, c.V1);
            advanceStep = true;
        } else {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u) {
                // Step 0 clears offset 86, then calls the function pointer read from a fixed
                // address with A0 = 4 and A1 = 2.
                if (c.V1 == 0u) {
                    c.A0 = 0u + 4u;
                    s.WriteU16(c.A1 + 86u, (ushort)(0x0000));
                    c.V0 = 2147745792u;
                    c.V0 = s.ReadU32(c.V0 - 14408u);
                    c.A1 = 0u + 2u;
                    c.RA = 2149367684u;
                    Dispatcher.Call(c, m, c.V0);
                    // The shift pair sign-extends the low 16 bits of the result, so 0xFFFF
                    // compares equal to -1.
                    c.V0 = c.V0 << 16;
                    c.A1 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0u + 4294967295u;
                    // On -1 the method returns 1 and leaves the step at 0, so the next call tries
                    // the request again.
                    if (c.A1 == c.V0) {
                        c.V0 = c.A1 << 1;
                        c.V0 = 0u + 1u;
                    } else {
                        // Shifts and adds make index * 52 as the node's offset from a fixed base.
                        // For example, index 3 gives 6, 9, 36, 39 and then 156.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A0 = 2147942400u;
                        c.A0 = s.ReadU32(c.A0 - 15432u);
                        c.A2 = c.V0 + c.V1;
                        c.V0 = s.ReadU32(c.A0 + 52u);
                        c.V1 = 8388608u;
                        // The object keeps the index at offset 100 and the node pointer at offset
                        // 124, and bit 0x800000 is set in its flag word at offset 52.
                        s.WriteU32(c.A0 + 100u, c.A1);
                        s.WriteU32(c.A0 + 124u, c.A2);
                        c.V0 = c.V0 | c.V1;
                        if (c.A2 == 0u) {
                            s.WriteU32(c.A0 + 52u, c.V0);
                        } else {
                            s.WriteU32(c.A0 + 52u, c.V0);
                            c.A3 = 0u + 72u;
                            c.A1 = 0u + 112u;
                            c.A0 = 0u + 128u;
                            c.V0 = 0u + 18u;
                            // Walks the list through the next pointer at offset 0 until it is
                            // null, polling interrupts on each pass. Offset 26 gets 18 on every
                            // pass.
                            while (true) {
                                Interrupts.Poll(c, m);
                                s.WriteU16(c.A2 + 26u, (ushort)c.V0);
                                c.V0 = 2149056512u;
                                // Offset 14 gets a 16-bit value from a fixed address plus one.
                                c.V0 = s.ReadU16(c.V0 + 2842u);
                                s.WriteU8(c.A2 + 12u, (byte)c.A3);
                                s.WriteU8(c.A2 + 24u, (byte)c.A1);
                                s.WriteU8(c.A2 + 36u, (byte)c.A3);
                                s.WriteU8(c.A2 + 48u, (byte)c.A1);
                                c.V1 = 2147942400u;
                                c.V1 = s.ReadU32(c.V1 - 15432u);
                                c.V0 = c.V0 + 1u;
                                s.WriteU16(c.A2 + 14u, (ushort)c.V0);
                                c.V0 = s.ReadU16(c.V1 + 20u);
                                // A nonzero halfword at object offset 20 picks the layout. With
                                // object X 100 this gives 113 at offset 8 and 73 at offset 20, and
                                // the other branch gives 87 and 127.
                                if (c.V0 != 0u) {
                                    c.V1 = s.ReadU16(c.V1 + 2u);
                                    c.V0 = c.V1 + 13u;
                                    s.WriteU16(c.A2 + 8u, (ushort)c.V0);
                                    // The reread gives the value cut to 16 bits, so offsets 32 and
                                    // 44 hold exactly what offsets 8 and 20 hold.
                                    c.V0 = s.ReadU16(c.A2 + 8u);
                                    c.V1 = c.V1 - 27u;
                                } else {
                                    c.V1 = s.ReadU16(c.V1 + 2u);
                                    c.V0 = c.V1 - 13u;
                                    s.WriteU16(c.A2 + 8u, (ushort)c.V0);
                                    c.V0 = s.ReadU16(c.A2 + 8u);
                                    c.V1 = c.V1 + 27u;
                                }
                                s.WriteU16(c.A2 + 20u, (ushort)c.V1);
                                c.V1 = s.ReadU16(c.A2 + 20u);
                                s.WriteU16(c.A2 + 32u, (ushort)c.V0);
                                s.WriteU16(c.A2 + 44u, (ushort)c.V1);
                                // All twelve colour bytes (4-6, 16-18, 28-30, 40-42) are set to
                                // 128.
                                s.WriteU8(c.A2 + 40u, (byte)c.A0);
                                s.WriteU8(c.A2 + 28u, (byte)c.A0);
                                s.WriteU8(c.A2 + 16u, (byte)c.A0);
                                s.WriteU8(c.A2 + 4u, (byte)c.A0);
                                s.WriteU8(c.A2 + 41u, (byte)c.A0);
                                s.WriteU8(c.A2 + 29u, (byte)c.A0);
                                s.WriteU8(c.A2 + 17u, (byte)c.A0);
                                s.WriteU8(c.A2 + 5u, (byte)c.A0);
                                s.WriteU8(c.A2 + 42u, (byte)c.A0);
                                s.WriteU8(c.A2 + 30u, (byte)c.A0);
                                s.WriteU8(c.A2 + 18u, (byte)c.A0);
                                s.WriteU8(c.A2 + 6u, (byte)c.A0);
                                c.V0 = 2147942400u;
                                c.V0 = s.ReadU32(c.V0 - 15432u);
                                c.V1 = s.ReadU16(c.V0 + 36u);
                                // Offset 50 gets 1030, byte 31 is cleared, and offset 38 copies
                                // the object's halfword at 36.
                                c.V0 = 0u + 1030u;
                                s.WriteU16(c.A2 + 50u, (ushort)c.V0);
                                s.WriteU8(c.A2 + 31u, (byte)0);
                                s.WriteU16(c.A2 + 38u, (ushort)c.V1);
                                c.A2 = s.ReadU32(c.A2);
                                if (c.A2 == 0u) {
                                    break;
                                }
                                c.V0 = 0u + 18u;
                            }
                            c.V0 = 0u + 18u;
                        }
                        // Shapes the first node. Bytes 13 and 25 get 128 and bytes 37 and 49 get
                        // 138. Offsets 10 and 22 get object Y (offset 6) minus 16, and offsets 34
                        // and 46 get that plus 10, so Y 100 gives 84 and 94.
                        c.V0 = 2147942400u;
                        c.V0 = s.ReadU32(c.V0 - 15432u);
                        c.A2 = s.ReadU32(c.V0 + 124u);
                        c.V1 = 0u + 128u;
                        s.WriteU8(c.A2 + 13u, (byte)c.V1);
                        c.V0 = s.ReadU8(c.A2 + 13u);
                        s.WriteU8(c.A2 + 25u, (byte)c.V1);
                        c.V0 = c.V0 + 10u;
                        s.WriteU8(c.A2 + 37u, (byte)c.V0);
                        s.WriteU8(c.A2 + 49u, (byte)c.V0);
                        c.V0 = 2147942400u;
                        c.V0 = s.ReadU32(c.V0 - 15432u);
                        c.A0 = s.ReadU16(c.V0 + 6u);
                        c.V0 = s.ReadU16(c.A2 + 50u);
                        s.WriteU8(c.A2 + 31u, (byte)0);
                        c.A0 = c.A0 - 16u;
                        s.WriteU16(c.A2 + 10u, (ushort)c.A0);
                        c.V1 = s.ReadU16(c.A2 + 10u);
                        // ORs 49 into the flags at offset 50, which the loop set to 1030.
                        c.V0 = c.V0 | 49u;
                        s.WriteU16(c.A2 + 50u, (ushort)c.V0);
                        s.WriteU16(c.A2 + 22u, (ushort)c.A0);
                        c.V1 = c.V1 + 10u;
                        s.WriteU16(c.A2 + 34u, (ushort)c.V1);
                        s.WriteU16(c.A2 + 46u, (ushort)c.V1);
                        // Shapes the second node through the first node's link. Bytes 13 and 25
                        // get 138 and bytes 37 and 49 get 176. Its Y range is object Y minus 6 to
                        // plus 32, so Y 100 gives 94 and 132.
                        c.A2 = s.ReadU32(c.A2);
                        c.V0 = 138u;
                        s.WriteU8(c.A2 + 13u, (byte)c.V0);
                        s.WriteU8(c.A2 + 25u, (byte)c.V0);
                        c.V0 = 176u;
                        s.WriteU8(c.A2 + 37u, (byte)c.V0);
                        s.WriteU8(c.A2 + 49u, (byte)c.V0);
                        c.V0 = 2147942400u;
                        c.V0 = s.ReadU32(c.V0 - 15432u);
                        c.V0 = s.ReadU16(c.V0 + 6u);
                        c.V0 = c.V0 - 6u;
                        s.WriteU16(c.A2 + 10u, (ushort)c.V0);
                        c.V1 = s.ReadU16(c.A2 + 10u);
                        s.WriteU16(c.A2 + 22u, (ushort)c.V0);
                        c.V1 = c.V1 + 38u;
                        s.WriteU16(c.A2 + 34u, (ushort)c.V1);
                        s.WriteU16(c.A2 + 46u, (ushort)c.V1);
                        advanceStep = true;
                    }
                } else {
                    c.A0 = 0u + 4u;
                    c.V0 = 0u + 0u;
                }
            } else {
                c.V0 = 0u + 2u;
                // Step 2 works from a global frame counter.
                if (c.V1 == c.V0) {
                    c.V0 = 0u + 3u;
                    c.V0 = 2863267840u;
                    c.A0 = 2147745792u;
                    c.A0 = s.ReadU32(c.A0 - 13928u);
                    c.V0 = c.V0 | 43691u;
                    // The high word times 0xAAAAAAAB is about two thirds of the counter, so
                    // shifting it right by 2 gives counter / 6, and comparing with 6 times that
                    // quotient tests whether the counter divides by 6. Counter 12 gives HI 8,
                    // quotient 2 and 12, a match. Counter 13 gives 8, 2 and 12, no match.
                    ulong product = (ulong)c.A0 * (ulong)c.V0;
                    c.LO = (uint)product;
                    c.HI = (uint)(product >> 32);
                    c.A2 = s.ReadU32(c.A1 + 124u);
                    c.V1 = c.HI;
                    c.V1 = c.V1 >> 2;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    // On those frames the first node's top edge (offsets 10 and 22) moves down by
                    // one.
                    if (c.A0 == c.V0) {
                        c.V0 = s.ReadU16(c.A2 + 10u);
                        c.V0 = c.V0 + 1u;
                        s.WriteU16(c.A2 + 10u, (ushort)c.V0);
                        s.WriteU16(c.A2 + 22u, (ushort)c.V0);
                    }
                    c.V0 = 2147745792u;
                    c.V0 = s.ReadU32(c.V0 - 13928u);
                    // On every counter value that divides by 4, the first node's bytes 13, 25, 37
                    // and 49, halfwords 34 and 46, and counter byte 31 each go up by one. The
                    // second node's bytes 13 and 25 and halfwords 10 and 22 also go up by one.
                    c.V0 = c.V0 & 3u;
                    if (c.V0 == 0u) {
                        c.V0 = s.ReadU8(c.A2 + 13u);
                        c.A0 = s.ReadU8(c.A2 + 37u);
                        c.V1 = s.ReadU16(c.A2 + 46u);
                        c.A1 = s.ReadU8(c.A2 + 31u);
                        c.V0 = c.V0 + 1u;
                        c.A0 = c.A0 + 1u;
                        c.V1 = c.V1 + 1u;
                        c.A1 = c.A1 + 1u;
                        s.WriteU8(c.A2 + 13u, (byte)c.V0);
                        s.WriteU8(c.A2 + 25u, (byte)c.V0);
                        s.WriteU8(c.A2 + 37u, (byte)c.A0);
                        s.WriteU8(c.A2 + 49u, (byte)c.A0);
                        s.WriteU16(c.A2 + 46u, (ushort)c.V1);
                        s.WriteU16(c.A2 + 34u, (ushort)c.V1);
                        s.WriteU8(c.A2 + 31u, (byte)c.A1);
                        // From here A2 is the second node, so the check below reads the second
                        // node's byte 31 on frames when this block ran.
                        c.A2 = s.ReadU32(c.A2);
                        c.V0 = s.ReadU8(c.A2 + 13u);
                        c.V1 = s.ReadU16(c.A2 + 10u);
                        c.V0 = c.V0 + 1u;
                        c.V1 = c.V1 + 1u;
                        s.WriteU8(c.A2 + 13u, (byte)c.V0);
                        s.WriteU8(c.A2 + 25u, (byte)c.V0);
                        s.WriteU16(c.A2 + 10u, (ushort)c.V1);
                        s.WriteU16(c.A2 + 22u, (ushort)c.V1);
                    }
                    c.V0 = s.ReadU8(c.A2 + 31u);
                    // The step advances once the byte read reaches 39. The first node's byte
                    // starts at 0 and goes up by one on each frame that divides by 4.
                    c.V0 = (uint)(c.V0 < 39u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = 0u + 0u;
                    } else {
                        c.V0 = 0u + 0u;
                        advanceStep = true;
                    }
                } else {
                    c.V0 = 0u + 3u;
                    // Step 3 fades the first node by 6 through PrimDecreaseBrightness_np3.
                    if (c.V1 == c.V0) {
                        c.V0 = 0u + 0u;
                        c.A0 = s.ReadU32(c.A1 + 124u);
                        c.A1 = 6u;
                        c.RA = 2149368508u;
                        PrimDecreaseBrightness_np3(c, m);
                        // The step does not advance here. The method returns 1 when the fade call
                        // returns 0, and returns 0 otherwise.
                        if (c.V0 != 0u) {
                            c.V0 = 0u + 0u;
                        } else {
                            c.V0 = 0u + 0u;
                            c.V0 = 0u + 1u;
                        }
                    } else {
                        // Any step above 3 returns 0 and changes nothing.
                        c.V0 = 0u + 0u;
                    }
                }
            }
        }
        // The shared tail rereads the object pointer from the global and increments its step
        // halfword.
        if (advanceStep) {
            c.V1 = 2147942400u;
            c.V1 = s.ReadU32(c.V1 - 15432u);
            c.V0 = s.ReadU16(c.V1 + 46u);
            c.V0 = c.V0 + 1u;
            s.WriteU16(c.V1 + 46u, (ushort)c.V0);
            c.V0 = 0u + 0u;
        }
        // Restores the RA saved at entry and pops the frame.
        c.RA = s.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
