/*
 * Runs one frame of an entity that spins a shape of eight vertices and four quad faces about the
 * vertical axis and draws it with a linked chain of primitives. When the step at +44 is 0, it
 * initializes the entity and gets a primitive index through a function pointer; it sets up the
 * first four prims as faces, makes or hides a fifth, and keeps the rest as a spare list. When the
 * step is 1, it checks a global 16-bit X coordinate against the edge of the face turned toward the
 * viewer. It clamps that coordinate and may store an angular impulse. In every step that does not
 * destroy the entity, the impulse is folded into the spin speed at +132. The speed is then damped
 * and added to the angle at +128, and the GTE projects and lights the vertices. Each face that
 * faces forward goes to UnkRecursivePrimFunc2_lib with spare prims. The fields +124, +148 and +152
 * are written during init and read later, so step 0 has to run before the rest.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        // Entrypoint: 0x801AE8E8
        // Original name: "func_us_801AE8E8"
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801AE8E8(CpuContext c, IMemory m)
        {
            // a is the same memory object seen as PSMemory. entityDestroyed lets the init failure
            // path skip all of the shared update and drawing code below.
            PSMemory a = (PSMemory)m;
            bool entityDestroyed = false;
            // Opens a 168-byte frame. RA, FP and S0 to S7 are saved at SP+128 to SP+164. SP+16 to
            // SP+127 serves as scratch for the GTE vectors, matrices and colors built further
            // down.
            c.SP = c.SP - 168u;
            a.WriteU32((uint)(c.SP + 136u), (uint)c.S2);
            // S2 holds the entity pointer for the whole function. Every +N field access below is
            // relative to it.
            c.S2 = c.A0;
            a.WriteU32((uint)(c.SP + 164u), (uint)c.RA);
            a.WriteU32((uint)(c.SP + 160u), (uint)c.FP);
            a.WriteU32((uint)(c.SP + 156u), (uint)c.S7);
            a.WriteU32((uint)(c.SP + 152u), (uint)c.S6);
            a.WriteU32((uint)(c.SP + 148u), (uint)c.S5);
            a.WriteU32((uint)(c.SP + 144u), (uint)c.S4);
            a.WriteU32((uint)(c.SP + 140u), (uint)c.S3);
            a.WriteU32((uint)(c.SP + 132u), (uint)c.S1);
            a.WriteU32((uint)(c.SP + 128u), (uint)c.S0);
            // The step value picks the branch: 0 runs init, 1 runs the contact logic, and any
            // other value (init may set 4) runs only the shared spin and draw code.
            c.V1 = a.ReadU16((uint)(c.S2 + 44u));
            // A2 points at a global record. Its halfword at +2 is compared against prim X
            // coordinates and clamped, and its word at +8 gates the impulse in step 1.
            c.A2 = 2147942400u;
            c.A2 = c.A2 + 13272u;
            if (c.V1 == 0u) {
                c.V0 = 1u;
                // InitializeEntity_lib gets a fixed data block as A0. The parameter at +48 is read
                // only after that call returns.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2096u;
                c.RA = 2149247308u;
                InitializeEntity_lib(c, m);
                c.V1 = a.ReadU16((uint)(c.S2 + 48u));
                // These are the init defaults. +36 is 112 and is later used as a base for the
                // prims' +38 field. +18 is 0xFFD0, which is -48 as a signed halfword. The angle
                // +128 starts at 0xFF40, which is -192. The damping factor +140 is 64. Speed +132
                // and impulse +136 are zero. The countdown +130 is 96.
                c.V0 = 112u;
                a.WriteU16((uint)(c.S2 + 36u), (ushort)c.V0);
                c.V0 = 12u;
                a.WriteU8((uint)(c.S2 + 70u), (byte)c.V0);
                c.V0 = 48u;
                a.WriteU8((uint)(c.S2 + 71u), (byte)c.V0);
                c.V0 = 4294967248u;
                a.WriteU16((uint)(c.S2 + 18u), (ushort)c.V0);
                c.V0 = 4294967104u;
                a.WriteU16((uint)(c.S2 + 128u), (ushort)c.V0);
                c.V0 = 64u;
                a.WriteU16((uint)(c.S2 + 140u), (ushort)c.V0);
                c.V0 = 96u;
                a.WriteU32((uint)(c.S2 + 132u), 0x0u);
                a.WriteU32((uint)(c.S2 + 136u), 0x0u);
                // A nonzero parameter replaces the start angle with a table entry and moves the
                // step to 4. From then on only the shared code runs.
                if (c.V1 == 0u) {
                    a.WriteU16((uint)(c.S2 + 130u), (ushort)c.V0);
                } else {
                    a.WriteU16((uint)(c.S2 + 130u), (ushort)c.V0);
                    // The parameter indexes a halfword table, so it is doubled. For example,
                    // parameter 3 reads from base+3496+6.
                    c.V0 = (uint)((int)c.V1 << 1);
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V1 = a.ReadU16((uint)(c.At + 3496u));
                    c.V0 = 4u;
                    a.WriteU16((uint)(c.S2 + 44u), (ushort)c.V0);
                    a.WriteU16((uint)(c.S2 + 128u), (ushort)c.V1);
                }
                c.V0 = a.ReadU16((uint)(c.S2 + 48u));
                c.V0 = (uint)((int)c.V0 << 1);
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                // The same parameter picks a depth offset from a second halfword table. The
                // drawing code adds it to the Z translation of 552 when the parameter is nonzero.
                c.V0 = a.ReadU16((uint)(c.At + 3504u));
                c.A0 = 4u;
                a.WriteU16((uint)(c.S2 + 144u), (ushort)c.V0);
                c.V0 = 2147745792u;
                // Calls a function pointer loaded from a global with A0=4 and A1=37. The low 16
                // bits of its result are sign-extended, and -1 means no primitive index was given.
                c.V0 = a.ReadU32((uint)(c.V0 - 14408u));
                c.A1 = 37u;
                c.RA = 2149247460u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)((int)c.V0 << 16);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.A0 == c.V0) {
                    c.V0 = (uint)((int)c.A0 << 1);
                    c.A0 = c.S2;
                    c.RA = 2149248020u;
                    // Without prims the entity is destroyed at once, and entityDestroyed skips
                    // everything else this frame.
                    DestroyEntity_lib(c, m);
                    entityDestroyed = true;
                } else {
                    // Turns the index into a prim address. 2a, plus a gives 3a, shift gives 12a,
                    // plus a gives 13a, shift gives 52a. So prims are 52 bytes apart, and index 3
                    // lands at base+156.
                    c.V0 = (uint)((int)c.A0 << 1);
                    c.V0 = (uint)((int)(c.V0 + c.A0) & -1);
                    c.V0 = c.V0 << 2;
                    c.V0 = (uint)((int)(c.V0 + c.A0) & -1);
                    c.V0 = c.V0 << 2;
                    c.V1 = 2148007936u;
                    c.V1 = c.V1 + 28652u;
                    c.S1 = (uint)((int)(c.V0 + c.V1) & -1);
                    c.S3 = 0u;
                    c.T3 = 15u;
                    c.T2 = 50u;
                    c.T1 = 4u;
                    c.T0 = 28u;
                    c.A3 = 132u;
                    c.A2 = 228u;
                    c.A1 = 128u;
                    c.V0 = a.ReadU32((uint)(c.S2 + 52u));
                    c.V1 = 8388608u;
                    // Stores the index at +100 and the first prim's address at +124. Step 1, the
                    // draw code and the face loop all start from +124.
                    a.WriteU32((uint)(c.S2 + 100u), (uint)c.A0);
                    a.WriteU32((uint)(c.S2 + 124u), (uint)c.S1);
                    // Sets bit 0x800000 in the entity's word at +52 and keeps every other bit.
                    c.V0 = (uint)(c.V0 | c.V1);
                    a.WriteU32((uint)(c.S2 + 52u), (uint)c.V0);
                    // Sets up the first two prims. S3 counts up after each pass, and the loop
                    // exits once S3 reaches 2. Each pass follows the link word at offset 0 to the
                    // next prim.
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU8((uint)(c.S1 + 6u), (byte)c.A1);
                        a.WriteU8((uint)(c.S1 + 5u), (byte)c.A1);
                        a.WriteU8((uint)(c.S1 + 4u), (byte)c.A1);
                        // The three color bytes at +4..+6 are written first. The whole word at +4,
                        // including the byte at +7, is then copied to +16, +28 and +40, so all
                        // four corners share that color.
                        c.V0 = a.ReadU32((uint)(c.S1 + 4u));
                        c.V1 = a.ReadU32((uint)(c.S1 + 4u));
                        c.A0 = a.ReadU32((uint)(c.S1 + 4u));
                        c.S3 = (uint)((int)(c.S3 + 1u) & -1);
                        a.WriteU16((uint)(c.S1 + 26u), (ushort)c.T3);
                        a.WriteU16((uint)(c.S1 + 14u), (ushort)c.T2);
                        // The UV bytes are u 4/28 and v 132/228 at the four corners. +14 gets 50
                        // and +26 gets 15.
                        a.WriteU8((uint)(c.S1 + 36u), (byte)c.T1);
                        a.WriteU8((uint)(c.S1 + 12u), (byte)c.T1);
                        a.WriteU8((uint)(c.S1 + 48u), (byte)c.T0);
                        a.WriteU8((uint)(c.S1 + 24u), (byte)c.T0);
                        a.WriteU8((uint)(c.S1 + 25u), (byte)c.A3);
                        a.WriteU8((uint)(c.S1 + 13u), (byte)c.A3);
                        a.WriteU8((uint)(c.S1 + 49u), (byte)c.A2);
                        a.WriteU8((uint)(c.S1 + 37u), (byte)c.A2);
                        a.WriteU32((uint)(c.S1 + 16u), (uint)c.V0);
                        a.WriteU32((uint)(c.S1 + 28u), (uint)c.V1);
                        a.WriteU32((uint)(c.S1 + 40u), (uint)c.A0);
                        c.V1 = a.ReadU16((uint)(c.S2 + 36u));
                        c.A0 = a.ReadU16((uint)(c.S2 + 48u));
                        c.V0 = 1030u;
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
                        // +38 is the entity's +36 (112 after init) minus its parameter. +50 is set
                        // to 1030.
                        c.V1 = (uint)((int)(c.V1 - c.A0) & -1);
                        a.WriteU16((uint)(c.S1 + 38u), (ushort)c.V1);
                        c.S1 = a.ReadU32((uint)c.S1);
                    } while (c.V0 != 0u);
                    // The next two prims are set up the same way. The only differences are u
                    // values of 36/100 and 51 at +14.
                    c.S3 = 0u;
                    c.T3 = 15u;
                    c.T2 = 51u;
                    c.T1 = 36u;
                    c.T0 = 100u;
                    c.A3 = 132u;
                    c.A2 = 228u;
                    c.A1 = 128u;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU8((uint)(c.S1 + 6u), (byte)c.A1);
                        a.WriteU8((uint)(c.S1 + 5u), (byte)c.A1);
                        a.WriteU8((uint)(c.S1 + 4u), (byte)c.A1);
                        c.V0 = a.ReadU32((uint)(c.S1 + 4u));
                        c.V1 = a.ReadU32((uint)(c.S1 + 4u));
                        c.A0 = a.ReadU32((uint)(c.S1 + 4u));
                        c.S3 = (uint)((int)(c.S3 + 1u) & -1);
                        a.WriteU16((uint)(c.S1 + 26u), (ushort)c.T3);
                        a.WriteU16((uint)(c.S1 + 14u), (ushort)c.T2);
                        a.WriteU8((uint)(c.S1 + 36u), (byte)c.T1);
                        a.WriteU8((uint)(c.S1 + 12u), (byte)c.T1);
                        a.WriteU8((uint)(c.S1 + 48u), (byte)c.T0);
                        a.WriteU8((uint)(c.S1 + 24u), (byte)c.T0);
                        a.WriteU8((uint)(c.S1 + 25u), (byte)c.A3);
                        a.WriteU8((uint)(c.S1 + 13u), (byte)c.A3);
                        a.WriteU8((uint)(c.S1 + 49u), (byte)c.A2);
                        a.WriteU8((uint)(c.S1 + 37u), (byte)c.A2);
                        a.WriteU32((uint)(c.S1 + 16u), (uint)c.V0);
                        a.WriteU32((uint)(c.S1 + 28u), (uint)c.V1);
                        a.WriteU32((uint)(c.S1 + 40u), (uint)c.A0);
                        c.V1 = a.ReadU16((uint)(c.S2 + 36u));
                        c.A0 = a.ReadU16((uint)(c.S2 + 48u));
                        c.V0 = 1030u;
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V0);
                        c.V0 = (uint)((int)c.S3 < 2 ? 1 : 0);
                        c.V1 = (uint)((int)(c.V1 - c.A0) & -1);
                        a.WriteU16((uint)(c.S1 + 38u), (ushort)c.V1);
                        c.S1 = a.ReadU32((uint)c.S1);
                    } while (c.V0 != 0u);
                    // With a zero parameter, the fifth prim becomes an extra quad, and its address
                    // is kept at +148 for the brightness code at the end. With any other parameter
                    // it just gets +50 = 8.
                    c.V0 = a.ReadU16((uint)(c.S2 + 48u));
                    if (c.V0 == 0u) {
                        c.V0 = 8u;
                        // The 8 placed in V0 is overwritten at once. The byte at +7 becomes 3.
                        c.V0 = 3u;
                        a.WriteU32((uint)(c.S2 + 148u), (uint)c.S1);
                        a.WriteU8((uint)(c.S1 + 7u), (byte)c.V0);
                        // The quad's X span runs from the entity's +2 X to that value plus 256.
                        // Its Y rows are the entity's +6 Y minus 88, minus 64, and Y itself.
                        c.V1 = a.ReadU16((uint)(c.S2 + 2u));
                        c.V0 = 256u;
                        a.WriteU16((uint)(c.S1 + 44u), (ushort)c.V0);
                        a.WriteU16((uint)(c.S1 + 20u), (ushort)c.V0);
                        a.WriteU16((uint)(c.S1 + 32u), (ushort)c.V1);
                        a.WriteU16((uint)(c.S1 + 8u), (ushort)c.V1);
                        c.V0 = a.ReadU16((uint)(c.S2 + 6u));
                        c.V0 = (uint)((int)(c.V0 - 88u) & -1);
                        a.WriteU16((uint)(c.S1 + 10u), (ushort)c.V0);
                        c.V0 = a.ReadU16((uint)(c.S2 + 6u));
                        c.V0 = (uint)((int)(c.V0 - 64u) & -1);
                        a.WriteU16((uint)(c.S1 + 22u), (ushort)c.V0);
                        c.V0 = a.ReadU16((uint)(c.S2 + 6u));
                        a.WriteU16((uint)(c.S1 + 46u), (ushort)c.V0);
                        a.WriteU16((uint)(c.S1 + 34u), (ushort)c.V0);
                        // +38 is one less than the entity's +36, and +50 is 1105.
                        c.V0 = a.ReadU16((uint)(c.S2 + 36u));
                        c.V1 = 1105u;
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V1);
                        c.V0 = (uint)((int)(c.V0 - 1u) & -1);
                        a.WriteU16((uint)(c.S1 + 38u), (ushort)c.V0);
                    } else {
                        c.V0 = 8u;
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V0);
                    }
                    // Whatever follows the fifth prim becomes the spare list at +152. A null link
                    // stores 0 there.
                    c.S1 = a.ReadU32((uint)c.S1);
                    if (c.S1 == 0u) {
                        a.WriteU32((uint)(c.S2 + 152u), (uint)c.S1);
                    } else {
                        a.WriteU32((uint)(c.S2 + 152u), (uint)c.S1);
                        // Each spare prim gets +50 = 8 until the link word is 0. The face loop
                        // later hands these prims to UnkRecursivePrimFunc2_lib.
                        c.V0 = 8u;
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V0);
                        while (true) {
                            Interrupts.Poll(c, m);
                            c.S1 = a.ReadU32((uint)c.S1);
                            if (c.S1 == 0u) {
                                break;
                            }
                            a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V0);
                        }
                    }
                }
            } else {
                // In step 1, S1 stays 0 unless the angle shows a face whose edge should be tested.
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.S1 = 0u;
                    c.V0 = a.ReadU16((uint)(c.S2 + 128u));
                    // The angle is masked to 0..4095. The unsigned test (angle-896) < 2305 is true
                    // for 896..3200, and in that case S1 stays 0. Any other angle picks the first
                    // prim.
                    c.V1 = (uint)(c.V0 & 4095u);
                    c.V0 = (uint)((int)(c.V1 - 896u) & -1);
                    c.V0 = (uint)(c.V0 < 2305u ? 1 : 0);
                    if (c.V0 != 0u) {
                        a.WriteU32((uint)(c.S2 + 136u), 0x0u);
                    } else {
                        a.WriteU32((uint)(c.S2 + 136u), 0x0u);
                        c.S1 = a.ReadU32((uint)(c.S2 + 124u));
                    }
                    // The second test, (angle-1153) < 1791, is true for 1153..2943 and picks the
                    // second prim instead. For example, 2048 gives the second prim, 100 gives the
                    // first, and 1000 gives none.
                    c.V0 = (uint)((int)(c.V1 - 1153u) & -1);
                    c.V0 = (uint)(c.V0 < 1791u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S1 = a.ReadU32((uint)(c.S2 + 124u));
                        c.S1 = a.ReadU32((uint)c.S1);
                    }
                    if (c.S1 != 0u) {
                        // Compares the signed global X at A2+2 with the chosen prim's left X at
                        // +8. +46 becomes 1 when the global is at or right of it, and 0 when it is
                        // left.
                        c.V1 = (uint)(short)a.ReadU16((uint)(c.S1 + 8u));
                        c.V0 = 2147942400u;
                        c.V0 = (uint)(short)a.ReadU16((uint)(c.V0 + 13274u));
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = 1u;
                            a.WriteU16((uint)(c.S2 + 46u), (ushort)c.V0);
                        } else {
                            c.V0 = 1u;
                            a.WriteU16((uint)(c.S2 + 46u), (ushort)0);
                        }
                        c.V1 = a.ReadU16((uint)(c.S2 + 46u));
                        if (c.V1 == 0u) {
                            c.V0 = 1u;
                            // Side 0: A1 is the global X minus (prim X - 10). If the low 16 bits
                            // are negative, the global is more than 10 left of the prim and
                            // nothing happens.
                            c.V0 = a.ReadU16((uint)(c.S1 + 8u));
                            c.V1 = a.ReadU16((uint)(c.A2 + 2u));
                            c.V0 = (uint)((int)(c.V0 - 10u) & -1);
                            c.A1 = (uint)((int)(c.V1 - c.V0) & -1);
                            c.V0 = c.A1 << 16;
                            if ((int)c.V0 < 0) {
                                c.V1 = (uint)((int)(c.V1 - c.A1) & -1);
                            } else {
                                bool applySpeed = true;
                                // Otherwise the global X is pushed back to prim X - 10. A second
                                // global halfword is moved by the same A1 so the two stay in step.
                                c.V1 = (uint)((int)(c.V1 - c.A1) & -1);
                                c.A0 = 2148073472u;
                                c.A0 = c.A0 + 29834u;
                                c.V0 = a.ReadU16((uint)c.A0);
                                a.WriteU16((uint)(c.A2 + 2u), (ushort)c.V1);
                                c.V0 = (uint)((int)(c.V0 - c.A1) & -1);
                                a.WriteU16((uint)c.A0, (ushort)c.V0);
                                c.A0 = 2147942400u;
                                c.A0 = c.A0 + 12064u;
                                c.A1 = 2147745792u;
                                c.A1 = c.A1 - 16804u;
                                c.V0 = a.ReadU32((uint)c.A0);
                                c.V1 = a.ReadU8((uint)c.A1);
                                // Sets bits 0x44 in a global word. If the global flag byte is
                                // still 0, the countdown at +130 is decremented. While it stays
                                // nonzero, no impulse is given.
                                c.V0 = (uint)(c.V0 | 68u);
                                if (c.V1 != 0u) {
                                    a.WriteU32((uint)c.A0, (uint)c.V0);
                                } else {
                                    a.WriteU32((uint)c.A0, (uint)c.V0);
                                    c.V0 = a.ReadU16((uint)(c.S2 + 130u));
                                    c.V0 = (uint)((int)(c.V0 - 1u) & -1);
                                    a.WriteU16((uint)(c.S2 + 130u), (ushort)c.V0);
                                    c.V0 = (uint)((int)c.V0 << 16);
                                    if (c.V0 != 0u) {
                                        c.V0 = 1u;
                                        applySpeed = false;
                                    } else {
                                        // When the countdown reaches 0, the flag byte is set to 1.
                                        // After that, every later contact skips the countdown and
                                        // goes straight to the impulse check.
                                        c.V0 = 1u;
                                        a.WriteU8((uint)c.A1, (byte)c.V0);
                                    }
                                }
                                if (applySpeed) {
                                    // The impulse is stored only if the word at A2+8 is nonzero.
                                    // Sound 1544 plays only when the low four bits of a global
                                    // counter word are 0. The impulse is -1536 (0xFFFFFA00).
                                    c.V0 = a.ReadU32((uint)(c.A2 + 8u));
                                    if (c.V0 != 0u) {
                                        c.V0 = 2147745792u;
                                        c.V0 = a.ReadU32((uint)(c.V0 - 13928u));
                                        c.V0 = (uint)(c.V0 & 15u);
                                        if (c.V0 != 0u) {
                                            c.V0 = 4294965760u;
                                        } else {
                                            c.V0 = 4294965760u;
                                            c.A0 = 1544u;
                                            c.RA = 2149248340u;
                                            PlaySfxPositional_lib(c, m);
                                            c.V0 = 4294965760u;
                                        }
                                        a.WriteU32((uint)(c.S2 + 136u), (uint)c.V0);
                                    }
                                }
                            }
                        } else {
                            // Side 1 mirrors side 0 using the prim's X at +20 plus 10. A positive
                            // difference means the global is already right of that edge. Otherwise
                            // it is clamped there, bits 0x48 are set, and the impulse is +1536.
                            c.V0 = 1u;
                            if (c.V1 == c.V0) {
                                c.V0 = a.ReadU16((uint)(c.S1 + 20u));
                                c.V1 = a.ReadU16((uint)(c.A2 + 2u));
                                c.V0 = c.V0 + 10u;
                                c.A1 = (uint)((int)(c.V1 - c.V0) & -1);
                                c.V0 = c.A1 << 16;
                                if ((int)c.V0 > 0) {
                                    c.V1 = (uint)((int)(c.V1 - c.A1) & -1);
                                } else {
                                    bool applySpeed = true;
                                    c.V1 = (uint)((int)(c.V1 - c.A1) & -1);
                                    c.A0 = 2148073472u;
                                    c.A0 = c.A0 + 29834u;
                                    c.V0 = a.ReadU16((uint)c.A0);
                                    a.WriteU16((uint)(c.A2 + 2u), (ushort)c.V1);
                                    c.V0 = (uint)((int)(c.V0 - c.A1) & -1);
                                    a.WriteU16((uint)c.A0, (ushort)c.V0);
                                    c.A0 = 2147942400u;
                                    c.A0 = c.A0 + 12064u;
                                    c.A1 = 2147745792u;
                                    c.A1 = c.A1 - 16804u;
                                    c.V0 = a.ReadU32((uint)c.A0);
                                    c.V1 = a.ReadU8((uint)c.A1);
                                    c.V0 = (uint)(c.V0 | 72u);
                                    if (c.V1 != 0u) {
                                        a.WriteU32((uint)c.A0, (uint)c.V0);
                                    } else {
                                        a.WriteU32((uint)c.A0, (uint)c.V0);
                                        c.V0 = a.ReadU16((uint)(c.S2 + 130u));
                                        c.V0 = (uint)((int)(c.V0 - 1u) & -1);
                                        a.WriteU16((uint)(c.S2 + 130u), (ushort)c.V0);
                                        c.V0 = (uint)((int)c.V0 << 16);
                                        if (c.V0 != 0u) {
                                            c.V0 = 1u;
                                            applySpeed = false;
                                        } else {
                                            c.V0 = 1u;
                                            a.WriteU8((uint)c.A1, (byte)c.V0);
                                        }
                                    }
                                    if (applySpeed) {
                                        c.V0 = a.ReadU32((uint)(c.A2 + 8u));
                                        if (c.V0 != 0u) {
                                            c.V0 = 2147745792u;
                                            c.V0 = a.ReadU32((uint)(c.V0 - 13928u));
                                            c.V0 = (uint)(c.V0 & 15u);
                                            if (c.V0 != 0u) {
                                                c.V0 = 1536u;
                                            } else {
                                                c.V0 = 1536u;
                                                c.A0 = 1544u;
                                                c.RA = 2149248516u;
                                                PlaySfxPositional_lib(c, m);
                                                c.V0 = 1536u;
                                            }
                                            a.WriteU32((uint)(c.S2 + 136u), (uint)c.V0);
                                        }
                                    }
                                }
                            }
                        }
                        // Once |speed| at +132 reaches 4097 or more, the damping factor at +140
                        // drops from 64 to 2, and nothing here ever raises it again.
                        c.V0 = a.ReadU32((uint)(c.S2 + 132u));
                        if ((int)c.V0 < 0) {
                            c.V0 = 0u - c.V0;
                        }
                        c.V0 = (uint)((int)c.V0 < 4097 ? 1 : 0);
                        if (c.V0 != 0u) {
                            c.V0 = 2u;
                        } else {
                            c.V0 = 2u;
                            a.WriteU16((uint)(c.S2 + 140u), (ushort)c.V0);
                        }
                    }
                } else {
                    // Steps other than 0 and 1 fall through to the shared code with no contact
                    // test.
                    c.S1 = 0u;
                }
            }
            if (!entityDestroyed) {
                c.V1 = a.ReadU32((uint)(c.S2 + 132u));
                c.V0 = a.ReadU32((uint)(c.S2 + 136u));
                // The impulse at +136 is added to the speed at +132. For a nonzero sum, the speed
                // becomes sum - impulse/sum, using truncating signed division. For example, speed
                // 0 and impulse -1536 give sum -1536, quotient 1, and a new speed of -1537.
                c.A0 = (uint)((int)(c.V1 + c.V0) & -1);
                if (c.A0 == 0u) {
                    a.WriteU32((uint)(c.S2 + 132u), (uint)c.A0);
                } else {
                    a.WriteU32((uint)(c.S2 + 132u), (uint)c.A0);
                    c.V0 = a.ReadU32((uint)(c.S2 + 136u));
                    if (c.A0 != 0u) {
                        // This reproduces the CPU's divide result when int.MinValue is divided by
                        // -1, because the C# division would throw there.
                        if (c.V0 == 2147483648u && c.A0 == uint.MaxValue) {
                            c.LO = 2147483648u;
                            c.HI = 0u;
                        }
                        else {
                            c.LO = (uint)((int)c.V0 / (int)c.A0);
                            c.HI = (uint)((int)c.V0 % (int)c.A0);
                        }
                    }
                    if (c.A0 == 0u) {
                        Bios.Break(c, m);
                    }
                    c.At = uint.MaxValue;
                    if (c.A0 != c.At) {
                        c.At = 2147483648u;
                    }
                    else {
                        c.At = 2147483648u;
                        if (c.V0 == c.At) {
                            Bios.Break(c, m);
                        }
                    }
                    c.V0 = c.LO;
                    c.V0 = (uint)((int)(c.A0 - c.V0) & -1);
                    a.WriteU32((uint)(c.S2 + 132u), (uint)c.V0);
                }
                // Damping: speed -= speed*factor/256, rounded toward zero by adding 255 to
                // negative products. With factor 64 and speed -1537, the product is -98368, the
                // step is -384, and the new speed is -1153.
                c.V0 = (uint)(short)a.ReadU16((uint)(c.S2 + 140u));
                c.V1 = a.ReadU32((uint)(c.S2 + 132u));
                long product = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V0 + 255u;
                }
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = (uint)((int)(c.V1 - c.V0) & -1);
                c.V1 = c.V0;
                if ((int)c.V1 >= 0) {
                    a.WriteU32((uint)(c.S2 + 132u), (uint)c.V0);
                } else {
                    a.WriteU32((uint)(c.S2 + 132u), (uint)c.V0);
                    // Before the shift, negatives get 4095 added so that the angle step is
                    // speed/4096 rounded toward zero. For example, -1153 gives 0 and 8192 gives 2,
                    // so slow spin stops changing the angle.
                    c.V1 = c.V1 + 4095u;
                }
                c.A0 = 512u;
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = a.ReadU16((uint)(c.S2 + 128u));
                c.S1 = a.ReadU32((uint)(c.S2 + 124u));
                c.V0 = c.V0 + c.V1;
                a.WriteU16((uint)(c.S2 + 128u), (ushort)c.V0);
                c.RA = 2149248732u;
                // The projection distance is 512. The rotation vector at SP+16 is (0, angle, 0),
                // so RotMatrix builds a matrix at SP+40 that turns only about the vertical axis.
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = (uint)(c.SP + 16u);
                c.S0 = (uint)(c.SP + 40u);
                a.WriteU16((uint)(c.SP + 16u), (ushort)0);
                c.V0 = a.ReadU16((uint)(c.S2 + 128u));
                c.A1 = c.S0;
                a.WriteU16((uint)(c.SP + 20u), (ushort)0);
                a.WriteU16((uint)(c.SP + 18u), (ushort)c.V0);
                c.RA = 2149248764u;
                SoTN_main.RotMatrix(c, m);
                // The translation vector at SP+24 is (0, 0, 552). With a nonzero parameter, Z also
                // gets the signed depth offset from +144.
                c.V0 = 552u;
                a.WriteU32((uint)(c.SP + 24u), 0u);
                a.WriteU32((uint)(c.SP + 28u), 0u);
                a.WriteU32((uint)(c.SP + 32u), (uint)c.V0);
                c.V0 = a.ReadU16((uint)(c.S2 + 48u));
                if (c.V0 == 0u) {
                    c.A0 = c.S0;
                } else {
                    c.A0 = c.S0;
                    c.V0 = (uint)(short)a.ReadU16((uint)(c.S2 + 144u));
                    c.V0 = c.V0 + 552u;
                    a.WriteU32((uint)(c.SP + 32u), (uint)c.V0);
                }
                c.A1 = (uint)(c.SP + 24u);
                c.RA = 2149248820u;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 2149248828u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 2149248836u;
                SoTN_main.SetTransMatrix(c, m);
                // The same rotation vector goes into a second matrix at SP+72, which becomes the
                // light matrix. This makes the lighting turn with the shape.
                c.A0 = (uint)(c.SP + 16u);
                c.S0 = (uint)(c.SP + 72u);
                c.A1 = c.S0;
                c.S6 = 2149056512u;
                c.S6 = c.S6 + 3208u;
                c.S5 = 2149056512u;
                c.S5 = c.S5 + 3368u;
                c.V0 = 144u;
                // The lit base color is 144,144,144. Its fourth byte is copied from the first
                // prim's +7 byte, so the whole-word color writes in the face loop put that byte
                // back at +7.
                a.WriteU8((uint)(c.SP + 104u), (byte)c.V0);
                a.WriteU8((uint)(c.SP + 105u), (byte)c.V0);
                a.WriteU8((uint)(c.SP + 106u), (byte)c.V0);
                c.V0 = a.ReadU8((uint)(c.S1 + 7u));
                c.S3 = 0u;
                a.WriteU8((uint)(c.SP + 107u), (byte)c.V0);
                c.RA = 2149248896u;
                SoTN_main.RotMatrix(c, m);
                c.A0 = 88u;
                c.A1 = 88u;
                c.A2 = 88u;
                c.RA = 2149248912u;
                // Sets the back color to 88, far color to 64 and fog near to 536,512, and uses a
                // fixed color matrix. The screen offset is the entity's signed X and Y.
                SoTN_main.SetBackColor(c, m);
                c.A0 = c.S0;
                c.RA = 2149248920u;
                SoTN_main.SetLightMatrix(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3464u;
                c.RA = 2149248936u;
                SoTN_main.SetColorMatrix(c, m);
                c.A0 = 64u;
                c.A1 = 64u;
                c.A2 = 64u;
                c.RA = 2149248952u;
                SoTN_main.SetFarColor(c, m);
                c.A0 = 536u;
                c.A1 = 512u;
                c.RA = 2149248964u;
                SoTN_main.SetFogNear(c, m);
                c.A0 = (uint)(short)a.ReadU16((uint)(c.S2 + 2u));
                c.A1 = (uint)(short)a.ReadU16((uint)(c.S2 + 6u));
                c.S1 = (uint)(c.SP + 112u);
                c.RA = 2149248980u;
                SoTN_main.SetGeomOffset(c, m);
                // S4 starts at the spare list. The face loop moves it along as
                // UnkRecursivePrimFunc2_lib uses prims.
                c.S4 = a.ReadU32((uint)(c.S2 + 152u));
                // For each of the eight vertices, S6 and S5 walk pointer tables for positions and
                // normals. Screen XY goes into a word array at 528482304+i*4, and the depth value
                // p goes to SP+120.
                do {
                    Interrupts.Poll(c, m);
                    c.S0 = c.S3 << 2;
                    c.A1 = 528482304u;
                    c.A1 = c.S0 + c.A1;
                    c.A2 = (uint)(c.SP + 120u);
                    c.A3 = (uint)(c.SP + 124u);
                    c.A0 = a.ReadU32((uint)c.S6);
                    c.S6 = c.S6 + 4u;
                    c.S3 = c.S3 + 1u;
                    c.RA = 2149249020u;
                    SoTN_main.RotTransPers(c, m);
                    c.A1 = c.S1;
                    c.A0 = a.ReadU32((uint)c.S5);
                    c.S5 = c.S5 + 4u;
                    c.RA = 2149249036u;
                    // The normal is normalized into SP+112 and then lit with p. The color lands in
                    // a second word array 32 bytes past the XY array, at the same slot i.
                    SoTN_main.VectorNormalS(c, m);
                    c.A3 = 528482304u;
                    c.A3 = c.A3 | 32u;
                    c.A0 = c.S1;
                    c.A1 = (uint)(c.SP + 104u);
                    c.A2 = a.ReadU32((uint)(c.SP + 120u));
                    c.A3 = c.S0 + c.A3;
                    c.RA = 2149249064u;
                    SoTN_main.NormalColorDpq(c, m);
                    c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                } while (c.V0 != 0u);
                // FP, passed as A1 to UnkRecursivePrimFunc2_lib, is 1 when the parameter is
                // nonzero and 2 when it is zero.
                c.V0 = a.ReadU16((uint)(c.S2 + 48u));
                if (c.V0 != 0u) {
                    c.FP = 1u;
                } else {
                    c.FP = 1u;
                    c.FP = 2u;
                }
                // The face table at base+3400 has 16 bytes per face: four vertex indices. S0
                // points at index 0 and S5 at index 3. Both advance 16 per face, while S1 follows
                // the prim chain.
                c.S1 = a.ReadU32((uint)(c.S2 + 124u));
                c.S3 = 0u;
                c.S7 = 528482304u;
                c.S6 = 528482304u;
                c.S6 = c.S6 | 32u;
                c.T4 = 2149056512u;
                c.T4 = c.T4 + 3400u;
                c.S5 = c.T4 + 12u;
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 3400u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Each index is scaled by 4 to read that vertex's screen XY into +8, +20, +32
                    // and +44, and its lit color into +4, +16, +28 and +40.
                    c.A1 = c.S3 << 4;
                    c.T4 = 2149056512u;
                    c.T4 = c.T4 + 3400u;
                    c.V0 = a.ReadU32((uint)c.S0);
                    c.V1 = c.T4 + 4u;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S7;
                    c.V0 = a.ReadU32((uint)c.V0);
                    c.V1 = c.A1 + c.V1;
                    a.WriteU32((uint)(c.S1 + 8u), (uint)c.V0);
                    c.V0 = a.ReadU32((uint)c.V1);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S7;
                    c.V0 = a.ReadU32((uint)c.V0);
                    a.WriteU32((uint)(c.S1 + 20u), (uint)c.V0);
                    c.V0 = c.T4 + 8u;
                    c.A1 = c.A1 + c.V0;
                    c.V0 = a.ReadU32((uint)c.A1);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S7;
                    c.V0 = a.ReadU32((uint)c.V0);
                    a.WriteU32((uint)(c.S1 + 32u), (uint)c.V0);
                    c.V0 = a.ReadU32((uint)c.S5);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S7;
                    c.V0 = a.ReadU32((uint)c.V0);
                    a.WriteU32((uint)(c.S1 + 44u), (uint)c.V0);
                    c.V0 = a.ReadU32((uint)c.S0);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S6;
                    c.V0 = a.ReadU32((uint)c.V0);
                    a.WriteU32((uint)(c.S1 + 4u), (uint)c.V0);
                    c.V0 = a.ReadU32((uint)c.V1);
                    c.A0 = a.ReadU32((uint)(c.S1 + 8u));
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S6;
                    c.V0 = a.ReadU32((uint)c.V0);
                    a.WriteU32((uint)(c.S1 + 16u), (uint)c.V0);
                    c.V0 = a.ReadU32((uint)c.A1);
                    c.A2 = a.ReadU32((uint)(c.S1 + 32u));
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S6;
                    c.V0 = a.ReadU32((uint)c.V0);
                    a.WriteU32((uint)(c.S1 + 28u), (uint)c.V0);
                    c.V0 = a.ReadU32((uint)c.S5);
                    c.A1 = a.ReadU32((uint)(c.S1 + 20u));
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S6;
                    c.V0 = a.ReadU32((uint)c.V0);
                    a.WriteU32((uint)(c.S1 + 40u), (uint)c.V0);
                    c.RA = 2149249380u;
                    // NormalClip gets the first three corners' XY. A positive result counts as
                    // facing the viewer.
                    SoTN_main.NormalClip(c, m);
                    c.V1 = a.ReadU16((uint)(c.S1 + 50u));
                    // Bit 8 of +50 is cleared before the test.
                    c.V1 = c.V1 & 65527u;
                    // For a visible face, the cleared flags are stored and the face goes to
                    // UnkRecursivePrimFunc2_lib with FP, the spare list and scratch at +64. The
                    // return value becomes the next spare prim. The face itself then gets bit 8
                    // again.
                    if ((int)c.V0 > 0) {
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V1);
                        c.A0 = c.S1;
                        c.A1 = c.FP;
                        c.A2 = c.S4;
                        c.A3 = 528482304u;
                        c.A3 = c.A3 | 64u;
                        c.RA = 2149249436u;
                        UnkRecursivePrimFunc2_lib(c, m);
                        c.V1 = a.ReadU16((uint)(c.S1 + 50u));
                        c.S4 = c.V0;
                        c.V1 = c.V1 | 8u;
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V1);
                    } else {
                        // A back-facing face just has bit 8 set.
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V1);
                        c.V0 = c.V1 | 8u;
                        a.WriteU16((uint)(c.S1 + 50u), (ushort)c.V0);
                    }
                    c.S1 = a.ReadU32((uint)c.S1);
                    c.S5 = c.S5 + 16u;
                    c.S3 = c.S3 + 1u;
                    // The loop stops after four faces, following the prim chain and leaving S1 on
                    // the fifth prim.
                    c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    c.S0 = c.S0 + 16u;
                }
                c.S0 = c.S0 + 16u;
                // Spare prims not used by UnkRecursivePrimFunc2_lib this frame get +50 = 8, so
                // leftovers from a busier frame are hidden.
                if (c.S4 == 0u) {
                    c.V0 = 8u;
                } else {
                    c.V0 = 8u;
                    do {
                        Interrupts.Poll(c, m);
                        a.WriteU16((uint)(c.S4 + 50u), (ushort)c.V0);
                        c.S4 = a.ReadU32((uint)c.S4);
                    } while (c.S4 != 0u);
                }
                // With a zero parameter, the extra quad at +148 gets a grey level of
                // |rcos(angle)|*40/4096, rounded toward zero. For example, an rcos of 4096 gives
                // 40 and 2048 gives 20.
                c.V0 = a.ReadU16((uint)(c.S2 + 48u));
                if (c.V0 == 0u) {
                    c.A0 = (uint)(short)a.ReadU16((uint)(c.S2 + 128u));
                    c.S1 = a.ReadU32((uint)(c.S2 + 148u));
                    c.RA = 2149249536u;
                    SoTN_main.rcos(c, m);
                    if ((int)c.V0 < 0) {
                        c.V0 = 0u - c.V0;
                    }
                    c.V1 = c.V0 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.V1 << 3;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 4095u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 12);
                    // The level is written to the three color bytes. The word is then copied to
                    // the other three corners, the same way the init loops copy their color.
                    a.WriteU8((uint)(c.S1 + 4u), (byte)c.V0);
                    a.WriteU8((uint)(c.S1 + 6u), (byte)c.V0);
                    a.WriteU8((uint)(c.S1 + 5u), (byte)c.V0);
                    c.V0 = a.ReadU32((uint)(c.S1 + 4u));
                    c.V1 = a.ReadU32((uint)(c.S1 + 4u));
                    c.A0 = a.ReadU32((uint)(c.S1 + 4u));
                    a.WriteU32((uint)(c.S1 + 16u), (uint)c.V0);
                    a.WriteU32((uint)(c.S1 + 28u), (uint)c.V1);
                    a.WriteU32((uint)(c.S1 + 40u), (uint)c.A0);
                }
            }
            // Restores RA, FP and S0 to S7 from the frame and releases the 168 bytes. This happens
            // on every path, the destroy path included.
            c.RA = a.ReadU32((uint)(c.SP + 164u));
            c.FP = a.ReadU32((uint)(c.SP + 160u));
            c.S7 = a.ReadU32((uint)(c.SP + 156u));
            c.S6 = a.ReadU32((uint)(c.SP + 152u));
            c.S5 = a.ReadU32((uint)(c.SP + 148u));
            c.S4 = a.ReadU32((uint)(c.SP + 144u));
            c.S3 = a.ReadU32((uint)(c.SP + 140u));
            c.S2 = a.ReadU32((uint)(c.SP + 136u));
            c.S1 = a.ReadU32((uint)(c.SP + 132u));
            c.S0 = a.ReadU32((uint)(c.SP + 128u));
            c.SP = c.SP + 168u;
        }
    }
}
