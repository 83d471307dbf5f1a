/*
 * Runs per-frame logic for three kinds of objects whose fields live in emulated RAM. Each method
 * gets the object pointer in A0 and reads and writes its fields at fixed byte offsets.
 * BO1_EntityHeartDrop tests a bit array indexed by the object's parameter at +48. If the bit is
 * set it destroys the object; otherwise it picks one of two update routines from a table and calls
 * that routine through Dispatcher.Call on every frame. func_801AE60C_bo1 runs a state machine on
 * the halfword at +44: it loads a sized text record, clears and draws it into a buffer, passes it
 * to LoadTPage, grows two strips around it over eight frames and destroys the object after a
 * delay. BO1_StageNamePopupDissolver waits on a byte countdown, then slides coordinate fields left
 * or right at an accelerating rate.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public unsafe static partial class SoTN_bo1 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_EntityHeartDrop(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // Reserves a 24-byte frame with RA saved at +16, because the calls below overwrite RA
        // before this method returns.
        c.SP = c.SP - 24u;
        // A2 holds the entity for the whole method, since A0 is reused as a scratch and argument
        // register.
        c.A2 = c.A0;
        ram.WriteU32(c.SP + 16u, c.RA);
        // The halfword at +44 is a step counter. 0 runs the one-time setup below. Steps 1 to 4
        // watch the byte at +72. Step 5 and above only dispatch.
        c.V0 = ram.ReadU16(c.A2 + 44u);
        if (c.V0 != 0u) {
            c.V0 = (c.V0 < 5ul) ? 1u : 0u;
        } else {
            c.V0 = (c.V0 < 5ul) ? 1u : 0u;
            // The parameter at +48 is copied to +180 before +48 is overwritten at the end of
            // setup, so later frames can find the same bit again.
            c.V0 = ram.ReadU16(c.A2 + 48u);
            c.V1 = c.V0;
            c.A0 = (c.V1 & 65535u);
            // The bit lookup uses byte index = parameter >> 3 and bit = parameter & 7 within a
            // flag byte array at a fixed address. For example, parameter 19 gives byte 2, bit 3.
            c.V0 = c.A0 >> 3;
            ram.WriteU16(c.A2 + 180u, (ushort)c.V1);
            c.At = 2147745792u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU8(c.At - 16660u);
            c.V1 = (c.V1 & 7u);
            c.V0 = (uint)(((int)c.V0 >> (int)(c.V1 & 31)));
            c.V0 = (c.V0 & 1u);
            // If the bit is already set, the entity is destroyed and control jumps past the
            // dispatch, so no update routine runs for it.
            if (c.V0 == 0u) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A0 = c.A2;
                c.RA = 0x801ae54cu;
                DestroyEntity_bo1(c, m);
                goto L1;
            }
            // Reads a u16 code from a table indexed by the parameter (offset 4128, two bytes per
            // entry). Codes below 128 pick the first routine address and keep the code. Codes of
            // 128 or more pick the second routine and subtract 128. For example, an entry of 130
            // gives the second routine and code 2.
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = ram.ReadU16(c.At + 4128u);
            c.V0 = (c.V1 < 128ul) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 14476u;
                ram.WriteU32(c.A2 + 184u, c.V0);
            } else {
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 11896u;
                ram.WriteU32(c.A2 + 184u, c.V0);
                c.V1 = c.V1 - 128u;
            }
            // Stores the code with bit 15 set in +48 (code 2 becomes 0x8002), replacing the
            // parameter, which survives at +180.
            c.V0 = 32768u;
            c.V0 = c.V1 + c.V0;
            ram.WriteU16(c.A2 + 48u, (ushort)c.V0);
            // Jumps to the dispatch, so the chosen routine also runs on the setup frame.
            goto L0;
        }
        // V0 still holds the step-below-5 flag computed above; V1 reloads the saved parameter.
        c.V1 = ram.ReadU16(c.A2 + 180u);
        if (c.V0 != 0u) {
            // While the step is below 5, a nonzero byte at +72 sets the entity's bit in the flag
            // array and moves the step to 5, ending this check. Any later setup with the same
            // parameter then destroys that entity at once.
            c.V0 = ram.ReadU8(c.A2 + 72u);
            if (c.V0 == 0u) {
                c.A1 = c.V1 >> 3;
            } else {
                c.A1 = c.V1 >> 3;
                c.A0 = c.V1 & 7u;
                c.V0 = 1u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = ram.ReadU8(c.At - 16660u);
                // Builds the mask 1 << (parameter & 7) and ORs it into the existing byte, so the
                // other seven flags in that byte are kept.
                c.V0 = c.V0 << (int)c.A0;
                c.V1 = c.V1 | c.V0;
                c.V0 = 5u;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                ram.WriteU8(c.At - 16660u, (byte)c.V1);
                ram.WriteU16(c.A2 + 44u, (ushort)c.V0);
            }
        }
    L0:
        c.V0 = ram.ReadU32(c.A2 + 184u);
        c.A0 = c.A2;
        c.RA = 0x801ae5fcu;
        Dispatcher.Call(c, m, c.V0);
    L1:
        c.RA = ram.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AE60C_bo1(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        // Sets up an 80-byte frame: S0 to S3 and RA go at +56 to +72. The lower part holds the
        // stack arguments for LoadTPage, the rectangle for ClearImage and a cursor halfword at
        // +40.
        c.SP = c.SP - 80u;
        ram.WriteU32(c.SP + 56u, c.S0);
        // S0 keeps the object pointer across every call below.
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 72u, c.RA);
        ram.WriteU32(c.SP + 68u, c.S3);
        ram.WriteU32(c.SP + 64u, c.S2);
        ram.WriteU32(c.SP + 60u, c.S1);
        // Step values of 5 or more skip straight to the register restore. Smaller values read a
        // 32-bit entry from a table at base + 3184 + step * 4, which is matched against five
        // handler addresses. Any other entry is called through Dispatcher.Call.
        c.V1 = ram.ReadU16(c.S0 + 44u);
        c.V0 = (c.V1 < 5ul) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At + 3184u);
            uint switchIndex = c.V0;
            if (switchIndex <= 2149246776u) {
                if (switchIndex == 2149246548u) { goto L0; }
                if (switchIndex == 2149246776u) { goto L1; }
            } else {
                if (switchIndex == 2149247252u) { goto L3; }
                if (switchIndex == 2149247468u) { goto L4; }
                if (switchIndex == 2149247728u) { goto L7; }
            }
            Dispatcher.Call(c, m, c.V0); return;
        L0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2712u;
            c.RA = 0x801ae664u;
            BO1_InitializeEntity(c, m);
            c.V1 = 65536u;
            c.V0 = ram.ReadU32(c.S0 + 52u);
            c.A0 = ram.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 | c.V1;
            c.V1 = 134217728u;
            c.V0 = c.V0 ^ c.V1;
            if (c.A0 != 0u) {
                ram.WriteU32(c.S0 + 52u, c.V0);
            } else {
                ram.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 96u;
                ram.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // Calls a function pointer read from a fixed address with A0 = 4 and A1 = 3, then
            // sign-extends the low 16 bits of the result. A value of -1 (0xFFFF) resets the step
            // to 0 and returns, so this handler runs again on the next frame.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14408u);
            c.A1 = 3u;
            c.RA = 0x801ae6a4u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)(((int)c.V0 >> 16));
            c.V0 = 4294967295u;
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                ram.WriteU16(c.S0 + 44u, (ushort)0);
                goto L8;
            }
            // Computes the record address as base + 52 * index, built as ((index * 3) << 2 +
            // index) << 2. For example, index 3 gives an offset of 156. The index is stored at
            // +100 so that later steps recompute the same record.
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            c.V0 = ram.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            ram.WriteU32(c.S0 + 100u, c.A0);
            c.V0 = c.V0 | c.V1;
            if (c.A1 == 0u) {
                ram.WriteU32(c.S0 + 52u, c.V0);
            } else {
                ram.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 8u;
                // Walks the linked list that starts at the record, setting each node's halfword at
                // +50 to 8. The next-node pointer is at offset 0, and a zero link ends the walk.
                do {
                    Interrupts.Poll(c, m);
                    ram.WriteU16(c.A1 + 50u, (ushort)c.V0);
                    c.A1 = ram.ReadU32(c.A1);
                } while(c.A1 != 0u);
            }
            // Takes two size bytes from the data stream pointed to by +124 and stores them at +128
            // and +130. The pointer is then advanced by 2 so the drawing step starts at the text
            // that follows.
            c.A0 = ram.ReadU32(c.S0 + 124u);
            c.V0 = ram.ReadU8(c.A0);
            ram.WriteU16(c.S0 + 128u, (ushort)c.V0);
            c.V0 = ram.ReadU32(c.S0 + 124u);
            c.V1 = ram.ReadU8(c.A0 + 1u);
            c.V0 = c.V0 + 2u;
            ram.WriteU32(c.S0 + 124u, c.V0);
            ram.WriteU16(c.S0 + 130u, (ushort)c.V1);
            goto L8;
        L1:
            c.A0 = c.SP + 32u;
            c.A1 = 0u;
            c.A2 = 0u;
            c.V0 = 384u;
            ram.WriteU16(c.SP + 34u, (ushort)c.V0);
            c.V0 = 64u;
            ram.WriteU16(c.SP + 32u, (ushort)0);
            ram.WriteU16(c.SP + 36u, (ushort)c.V0);
            c.V0 = ram.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            ram.WriteU16(c.SP + 38u, (ushort)c.V0);
            c.RA = 0x801ae768u;
            SoTN_main.ClearImage(c, m);
            // Recomputes the same 52-byte record from the index at +100. A2 counts the nodes
            // visited.
            c.V1 = ram.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                c.A0 = 128u;
                while(true) {
                    Interrupts.Poll(c, m);
                    if (c.A2 != 0u) {
                        c.V0 = 3u;
                    } else {
                        // The first node (the record itself) becomes a box centred on the object:
                        // x at +8 = x(+2) - size(+128)/2 and y at +10 = y(+6) - size(+130)/2, with
                        // the sizes stored as bytes at +24 and +25. For example, x 128 with size
                        // 64 gives 96.
                        c.V0 = 3u;
                        c.V0 = 6u;
                        ram.WriteU8(c.A1 + 7u, (byte)c.V0);
                        c.V0 = 16u;
                        ram.WriteU16(c.A1 + 26u, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S0 + 128u);
                        c.V1 = ram.ReadU16(c.S0 + 2u);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        ram.WriteU16(c.A1 + 8u, (ushort)c.V1);
                        c.V0 = ram.ReadU16(c.S0 + 130u);
                        c.V1 = ram.ReadU16(c.S0 + 6u);
                        ram.WriteU8(c.A1 + 12u, (byte)0);
                        ram.WriteU8(c.A1 + 13u, (byte)c.A0);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 - c.V0;
                        ram.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        c.V0 = ram.ReadU8(c.S0 + 128u);
                        ram.WriteU8(c.A1 + 24u, (byte)c.V0);
                        c.V1 = ram.ReadU8(c.S0 + 130u);
                        c.V0 = 417u;
                        ram.WriteU16(c.A1 + 14u, (ushort)c.V0);
                        c.V0 = 509u;
                        ram.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.V0 = 8u;
                        ram.WriteU16(c.A1 + 50u, (ushort)c.V0);
                        ram.WriteU8(c.A1 + 25u, (byte)c.V1);
                        goto L2;
                    }
                    // Every later node has four vertices at +8/+10, +20/+22, +32/+34 and +44/+46.
                    // The left pair sits 4 left of the box and the right pair 4 right of it, and
                    // the three bytes before each vertex are zeroed. With x 128 and size 64, the
                    // vertices land at 92 and 164.
                    ram.WriteU8(c.A1 + 7u, (byte)c.V0);
                    c.V1 = ram.ReadU16(c.S0 + 128u);
                    c.V0 = ram.ReadU16(c.S0 + 2u);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4u;
                    ram.WriteU16(c.A1 + 32u, (ushort)c.V0);
                    ram.WriteU16(c.A1 + 8u, (ushort)c.V0);
                    c.V1 = ram.ReadU16(c.S0 + 128u);
                    c.V0 = ram.ReadU16(c.S0 + 2u);
                    ram.WriteU8(c.A1 + 40u, (byte)0);
                    ram.WriteU8(c.A1 + 28u, (byte)0);
                    ram.WriteU8(c.A1 + 16u, (byte)0);
                    ram.WriteU8(c.A1 + 4u, (byte)0);
                    ram.WriteU8(c.A1 + 41u, (byte)0);
                    ram.WriteU8(c.A1 + 29u, (byte)0);
                    ram.WriteU8(c.A1 + 17u, (byte)0);
                    ram.WriteU8(c.A1 + 5u, (byte)0);
                    ram.WriteU8(c.A1 + 42u, (byte)0);
                    ram.WriteU8(c.A1 + 30u, (byte)0);
                    ram.WriteU8(c.A1 + 18u, (byte)0);
                    ram.WriteU8(c.A1 + 6u, (byte)0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4u;
                    ram.WriteU16(c.A1 + 44u, (ushort)c.V0);
                    ram.WriteU16(c.A1 + 20u, (ushort)c.V0);
                    c.V0 = 1u;
                    // Node 1 places all four y values at top - 4 and sets the third byte of each
                    // group to 128. Later nodes use bottom + 4 and set the second byte instead.
                    // Each strip therefore starts with zero height on one edge; with y 100 and
                    // size 16, the edges are 88 and 112.
                    if (c.A2 == c.V0) {
                        c.V1 = ram.ReadU16(c.S0 + 130u);
                        c.V0 = ram.ReadU16(c.S0 + 6u);
                        ram.WriteU8(c.A1 + 42u, (byte)c.A0);
                        ram.WriteU8(c.A1 + 30u, (byte)c.A0);
                        ram.WriteU8(c.A1 + 18u, (byte)c.A0);
                        ram.WriteU8(c.A1 + 6u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 - 4u;
                    } else {
                        c.V1 = ram.ReadU16(c.S0 + 130u);
                        c.V0 = ram.ReadU16(c.S0 + 6u);
                        ram.WriteU8(c.A1 + 41u, (byte)c.A0);
                        ram.WriteU8(c.A1 + 29u, (byte)c.A0);
                        ram.WriteU8(c.A1 + 17u, (byte)c.A0);
                        ram.WriteU8(c.A1 + 5u, (byte)c.A0);
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 + 4u;
                    }
                    ram.WriteU16(c.A1 + 46u, (ushort)c.V0);
                    ram.WriteU16(c.A1 + 34u, (ushort)c.V0);
                    ram.WriteU16(c.A1 + 22u, (ushort)c.V0);
                    ram.WriteU16(c.A1 + 10u, (ushort)c.V0);
                    c.V0 = 508u;
                    ram.WriteU16(c.A1 + 38u, (ushort)c.V0);
                    c.V0 = 17u;
                    ram.WriteU16(c.A1 + 50u, (ushort)c.V0);
                // Follows the link at offset 0; a zero link ends the loop.
                L2:
                    c.A1 = ram.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Advances the step by one through L6.
            c.V0 = ram.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1u;
            goto L6;
        L3:
            c.V0 = ram.ReadU16(c.S0 + 128u);
            c.V1 = ram.ReadU16(c.S0 + 130u);
            c.V0 = c.V0 >> 1;
            long longResult = (int)c.V0 * (long)(int)c.V1;
            c.LO = (uint) longResult;
            c.HI = (uint) (longResult >> 32);
            c.S2 = 2148007936u;
            c.S2 = c.S2 - 4124u;
            c.S1 = c.S2;
            c.A0 = ram.ReadU32(c.S0 + 124u);
            c.A2 = 0u;
            c.V0 = c.LO;
            if ((int)c.V0 <= 0) {
                ram.WriteU16(c.SP + 40u, (ushort)0);
            } else {
                ram.WriteU16(c.SP + 40u, (ushort)0);
                while(true) {
                    Interrupts.Poll(c, m);
                    ram.WriteU8(c.S1, (byte)0);
                    c.V0 = ram.ReadU16(c.S0 + 128u);
                    c.V1 = ram.ReadU16(c.S0 + 130u);
                    c.V0 = c.V0 >> 1;
                    long longResult2 = (int)c.V0 * (long)(int)c.V1;
                    c.LO = (uint) longResult2;
                    c.HI = (uint) (longResult2 >> 32);
                    c.A2 = c.A2 + 1u;
                    c.V0 = c.LO;
                    c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S1 = c.S1 + 1u;
                }
                c.S1 = c.S1 + 1u;
                c.S1 = c.S2;
            }
            c.S3 = 1u;
            while(true) {
                Interrupts.Poll(c, m);
                // Reads stream bytes: 0 ends the text. 1 resets the cursor at SP+40 and moves S1
                // to buffer + 8 * (+128), measured from the buffer start rather than the current
                // line. Any other byte calls BO1_BlitChar with the stream pointer, cursor address,
                // line start and half the first size; its V0 return becomes the new stream
                // pointer.
                c.V0 = ram.ReadU8(c.A0);
                if (c.V0 == 0u) {
                    c.A1 = 0u;
                    break;
                }
                c.A1 = 0u;
                if (c.V0 != c.S3) {
                    c.A1 = c.SP + 40u;
                } else {
                    c.A1 = c.SP + 40u;
                    c.V0 = ram.ReadU16(c.S0 + 128u);
                    c.A0 = c.A0 + 1u;
                    ram.WriteU16(c.SP + 40u, (ushort)0);
                    c.V0 = c.V0 << 3;
                    c.S1 = c.S2 + c.V0;
                    continue;
                }
                c.A3 = ram.ReadU16(c.S0 + 128u);
                c.A2 = c.S1;
                c.A3 = c.A3 >> 1;
                c.RA = 0x801ae9b4u;
                BO1_BlitChar(c, m);
                c.A0 = c.V0;
            }
            // Passes the buffer to LoadTPage with A1 to A3 set to zero and with 384, +128 and +130
            // as stack arguments at SP+16 to SP+24. It then continues at L5, which clears +134 and
            // advances the step.
            c.A0 = c.S2;
            c.V0 = 384u;
            ram.WriteU32(c.SP + 16u, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 128u);
            c.A2 = 0u;
            ram.WriteU32(c.SP + 20u, c.V0);
            c.V0 = ram.ReadU16(c.S0 + 130u);
            c.A3 = 0u;
            ram.WriteU32(c.SP + 24u, c.V0);
            c.RA = 0x801ae9e4u;
            SoTN_main.LoadTPage(c, m);
            goto L5;
        L4:
            c.V0 = ram.ReadU16(c.S0 + 134u);
            c.V1 = ram.ReadU32(c.S0 + 100u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            c.A1 = ram.ReadU32(c.At + 28652u);
            if (c.A1 == 0u) {
                c.A2 = 0u;
            } else {
                c.A2 = 0u;
                while(true) {
                    Interrupts.Poll(c, m);
                    if (c.A2 == 0u) {
                        c.V0 = ram.ReadU16(c.S0 + 130u);
                        c.V1 = ram.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        // Computes delta = (size(+130) + 8) * count / 8 as signed division
                        // rounding toward zero (the +7 bias applies to negatives). With size 16,
                        // count 3 gives 9 and count 8 gives 24, the full distance between the two
                        // strip edges.
                        long longResult3 = (int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint) longResult3;
                        c.HI = (uint) (longResult3 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)(((int)c.V0 >> 3));
                        // For the top strip, the lower vertices (+34, +46) are set to top y +
                        // delta. Bytes +6 and +18 drop by 16 per frame and reach 0 from 128 at
                        // count 8.
                        c.V1 = ram.ReadU16(c.A1 + 10u);
                        c.A0 = ram.ReadU8(c.A1 + 18u);
                        c.V1 = c.V1 + c.V0;
                        c.A0 = c.A0 - 16u;
                        ram.WriteU16(c.A1 + 46u, (ushort)c.V1);
                        ram.WriteU16(c.A1 + 34u, (ushort)c.V1);
                        ram.WriteU8(c.A1 + 18u, (byte)c.A0);
                        ram.WriteU8(c.A1 + 6u, (byte)c.A0);
                    } else {
                        c.V0 = ram.ReadU16(c.S0 + 130u);
                        c.V1 = ram.ReadU16(c.S0 + 134u);
                        c.V0 = c.V0 + 8u;
                        long longResult3 = (int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint) longResult3;
                        c.HI = (uint) (longResult3 >> 32);
                        c.V0 = c.LO;
                        if ((int)c.V0 < 0) {
                            c.V0 = c.V0 + 7u;
                        }
                        c.V0 = (uint)(((int)c.V0 >> 3));
                        // For the other strips, the upper vertices (+10, +22) are set to bottom y
                        // (+34) - delta, and bytes +29 and +41 drop by 16 per frame.
                        c.V1 = ram.ReadU16(c.A1 + 34u);
                        c.A0 = ram.ReadU8(c.A1 + 41u);
                        c.V1 = c.V1 - c.V0;
                        c.A0 = c.A0 - 16u;
                        ram.WriteU16(c.A1 + 22u, (ushort)c.V1);
                        ram.WriteU16(c.A1 + 10u, (ushort)c.V1);
                        ram.WriteU8(c.A1 + 41u, (byte)c.A0);
                        ram.WriteU8(c.A1 + 29u, (byte)c.A0);
                    }
                    c.A1 = ram.ReadU32(c.A1);
                    if (c.A1 == 0u) {
                        break;
                    }
                    c.A2 = c.A2 + 1u;
                }
                c.A2 = c.A2 + 1u;
            }
            // Returns until eight frames have passed, then falls into L5.
            c.V1 = ram.ReadU16(c.S0 + 134u);
            c.V0 = 8u;
            if (c.V1 != c.V0) {
                goto L8;
            }
        L5:
            c.V0 = ram.ReadU16(c.S0 + 44u);
            ram.WriteU16(c.S0 + 134u, (ushort)0);
            c.V0 = c.V0 + 1u;
        L6:
            ram.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L8;
        L7:
            c.V1 = ram.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.At = 2148007936u;
            c.At = c.At + c.V0;
            ram.WriteU16(c.At + 28702u, (ushort)0);
            c.V0 = ram.ReadU16(c.S0 + 134u);
            c.V0 = c.V0 + 1u;
            ram.WriteU16(c.S0 + 134u, (ushort)c.V0);
            c.V1 = ram.ReadU16(c.S0 + 134u);
            c.V0 = ram.ReadU16(c.S0 + 48u);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.A0 = c.S0;
                c.RA = 0x801aeb48u;
                DestroyEntity_bo1(c, m);
            }
        }
    L8:
        c.RA = ram.ReadU32(c.SP + 72u);
        c.S3 = ram.ReadU32(c.SP + 68u);
        c.S2 = ram.ReadU32(c.SP + 64u);
        c.S1 = ram.ReadU32(c.SP + 60u);
        c.S0 = ram.ReadU32(c.SP + 56u);
        c.SP = c.SP + 80u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO1_StageNamePopupDissolver(CpuContext c, IMemory m) {
        var ram = (PSMemory)m;
        c.SP = c.SP - 24u;
        ram.WriteU32(c.SP + 16u, c.RA);
        // The byte at +43 holds the mode: 0 counts down, 1 slides right, 2 slides left, and any
        // other value returns at once.
        c.V1 = ram.ReadU8(c.A0 + 43u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (c.V1 < 2ul) ? 1u : 0u;
        } else {
            c.V0 = (c.V1 < 2ul) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L2;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L0;
            }
            // In mode 0, a countdown byte at +19 below 128 decrements and switches to mode 1 on
            // reaching 0. A value of 128 or more increments and switches to mode 2 when it wraps
            // to 0. Starting at 3 takes three calls; starting at 200 takes 56.
            c.V0 = ram.ReadU8(c.A0 + 19u);
            c.V0 = (c.V0 < 128ul) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = ram.ReadU8(c.A0 + 19u);
                c.V0 = c.V0 - 1u;
                ram.WriteU8(c.A0 + 19u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.V0 = 1u;
                } else {
                    c.V0 = 1u;
                    ram.WriteU8(c.A0 + 43u, (byte)c.V0);
                }
            } else {
                c.V0 = ram.ReadU8(c.A0 + 19u);
                c.V0 = c.V0 + 1u;
                ram.WriteU8(c.A0 + 19u, (byte)c.V0);
                c.V0 = c.V0 & 255u;
                if (c.V0 != 0u) {
                    c.V0 = 2u;
                } else {
                    c.V0 = 2u;
                    ram.WriteU8(c.A0 + 43u, (byte)c.V0);
                }
            }
            // After a switch to mode 1 or 2, writes 80 into two three-byte groups 24 bytes apart:
            // +16 and +40 for mode 1, or +4 and +28 for mode 2. It also clears the speed counter
            // at +31.
            c.V1 = ram.ReadU8(c.A0 + 43u);
            if (c.V1 == 0u) {
                c.V0 = 1u;
                goto L2;
            }
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                c.A1 = c.A0 + 4u;
            } else {
                c.A1 = c.A0 + 4u;
                c.A1 = c.A0 + 16u;
            }
            c.A3 = 80u;
            c.A2 = 1u;
            // The outer loop runs twice (A2 = 1 then 0); the inner loop fills three bytes
            // backwards from A1 + 2.
            while(true) {
                Interrupts.Poll(c, m);
                c.V1 = 2u;
                c.V0 = c.A1 + 2u;
                while(true) {
                    Interrupts.Poll(c, m);
                    ram.WriteU8(c.V0, (byte)c.A3);
                    c.V1 = c.V1 - 1u;
                    if ((int)c.V1 < 0) { break; }
                    c.V0 = c.V0 - 1u;
                }
                c.V0 = c.V0 - 1u;
                c.A2 = c.A2 - 1u;
                if ((int)c.A2 < 0) { break; }
                c.A1 = c.A1 + 24u;
            }
            c.A1 = c.A1 + 24u;
            ram.WriteU8(c.A0 + 31u, (byte)0);
            goto L2;
        }
        // Mode 1 raises +31 by one per frame up to 20. The step size is +31 / 5, computed by
        // multiplying by 0xCCCCCCCD and shifting the high word right by 2. For example, 13 gives
        // 2, and the step size caps at 4.
        c.V0 = ram.ReadU8(c.A0 + 31u);
        c.V0 = (c.V0 < 20ul) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V1 = 3435921408u;
        } else {
            c.V1 = 3435921408u;
            c.V0 = ram.ReadU8(c.A0 + 31u);
            c.V0 = c.V0 + 1u;
            ram.WriteU8(c.A0 + 31u, (byte)c.V0);
        }
        c.V0 = ram.ReadU8(c.A0 + 31u);
        c.V1 = c.V1 | 52429u;
        ulong maskResult = (uint)c.V0 * (ulong)c.V1;
        c.LO = (uint) maskResult;
        c.HI = (uint) (maskResult >> 32);
        c.A1 = 4u;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        // Adds the step to +8 (then copied to +32 and +44) and to +20.
        c.V0 = ram.ReadU16(c.A0 + 8u);
        c.V1 = c.V1 & 255u;
        c.V0 = c.V1 + c.V0;
        ram.WriteU16(c.A0 + 8u, (ushort)c.V0);
        ram.WriteU16(c.A0 + 32u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.A0 + 20u);
        c.A2 = ram.ReadU16(c.A0 + 8u);
        c.V1 = c.V1 + c.V0;
        ram.WriteU16(c.A0 + 20u, (ushort)c.V1);
        ram.WriteU16(c.A0 + 44u, (ushort)c.A2);
        goto L1;
    L0:
        c.V0 = ram.ReadU8(c.A0 + 31u);
        c.V0 = (c.V0 < 20ul) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V1 = 3435921408u;
        } else {
            c.V1 = 3435921408u;
            c.V0 = ram.ReadU8(c.A0 + 31u);
            c.V0 = c.V0 + 1u;
            ram.WriteU8(c.A0 + 31u, (byte)c.V0);
        }
        c.V0 = ram.ReadU8(c.A0 + 31u);
        c.V1 = c.V1 | 52429u;
        ulong maskResult2 = (uint)c.V0 * (ulong)c.V1;
        c.LO = (uint) maskResult2;
        c.HI = (uint) (maskResult2 >> 32);
        c.A1 = 4u;
        c.V0 = c.HI;
        c.V1 = c.V0 >> 2;
        c.V0 = ram.ReadU16(c.A0 + 8u);
        c.A2 = c.V1 & 255u;
        c.V0 = c.V0 - c.A2;
        ram.WriteU16(c.A0 + 8u, (ushort)c.V0);
        ram.WriteU16(c.A0 + 32u, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.A0 + 20u);
        c.V1 = ram.ReadU16(c.A0 + 8u);
        c.V0 = c.V0 - c.A2;
        ram.WriteU16(c.A0 + 20u, (ushort)c.V0);
        ram.WriteU16(c.A0 + 44u, (ushort)c.V1);
    L1:
        c.RA = 0x801aed28u;
        Dispatcher.Call(c, m, 0x801b0de8u);
    L2:
        c.RA = ram.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
}
