/*
 * Two per-frame entity routines that work on a CpuContext register file and a PSMemory address
 * space; each takes the entity pointer in A0, keeps it in S1, and saves and restores RA and the S
 * registers in its own stack frame. On setup, both call InitializeEntity_np3 and then get a slot
 * index from a function whose address is stored in memory. An index of -1 destroys the entity; any
 * other index links the entity to a list of nodes at a 52-byte stride, whose fixed fields are then
 * filled. EntityShuttingWindow_np3 steps a four-state animation on the angle at entity+0x80 and
 * draws two mirrored halves. EntityCastleDoor_np3 also writes eight halfwords into a table reached
 * through a pointer, then lights and draws three faces. Both draw through SoTN_main geometry calls
 * in a fixed order: screen and offset first, then matrices, then one per-node call that writes
 * into node fields.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        /// <summary>
        /// Runs one step of a state machine kept in the halfword at entity+0x2C, then draws unless
        /// setup destroyed the entity. State 0 sets up and falls straight into state 1's step.
        /// State 1 raises +0x80 by 8 up to 0x300. State 2 lowers it with a speed at +0x82 that
        /// grows by 4 each call. State 3 waits +0x84 calls and returns to state 1. Values above 3
        /// go straight to drawing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityShuttingWindow_np3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Reserves 0x88 bytes of stack; S0–S5 and RA go to SP+0x68..0x80 and are restored at
            // L_80136B1C.
            c.SP = c.SP - 0x88;
            a.WriteU32((c.SP + 0x6C), c.S1);
            c.S1 = c.A0;
            a.WriteU32((c.SP + 0x80), c.RA);
            a.WriteU32((c.SP + 0x7C), c.S5);
            a.WriteU32((c.SP + 0x78), c.S4);
            a.WriteU32((c.SP + 0x74), c.S3);
            a.WriteU32((c.SP + 0x70), c.S2);
            a.WriteU32((c.SP + 0x68), c.S0);
            // Routes on the state: 1 falls through to the step after the setup block, 0 runs setup
            // first, 2 and 3 jump to their labels, and anything else goes straight to drawing.
            c.V1 = a.ReadU16((c.S1 + 0x2C));
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = ((int) c.V1 < 2) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int) c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L_80136620;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x3;
                        goto L_801366FC;
                    }
                    c.V0 = 0x3;
                    if (c.V1 != c.V0)
                    {
                        goto L_80136620;
                    }
                    goto L_80136824;
                }
                // Setup initialises the entity from the data at 0x80180A54, then calls the
                // function whose address is stored at 0x8003C7B8 with A0=4 and A1=2; its signed
                // 16-bit result is used as a slot index.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA54;
                c.RA = 0x801B2C98;
                InitializeEntity_np3(c, m);
                c.A0 = 0x4;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32((c.V0 - 0x3848));
                c.A1 = 0x2;
                c.RA = 0x801B2CB0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint) ((int) c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                // An index of -1 destroys the entity and returns without drawing.
                if (c.A0 != c.V0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801B2CCC;
                    DestroyEntity_np3(c, m);
                    goto L_80136B1C;
                }
                // Forms index*52 with shifts and adds: 2i+i=3i, <<2 gives 12i, +i gives 13i, <<2
                // gives 52i. Index 3 gives 156 (0x9C), so S0 = 0x80086FEC + 0x9C = 0x80087088.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.V0 = a.ReadU32((c.S1 + 0x34));
                c.V1 = 0x800000;
                // The index goes to +0x64 and the node pointer to +0x7C for drawing on later
                // calls; bit 0x800000 is set in the word at +0x34 on both branches.
                a.WriteU32((c.S1 + 0x64), c.A0);
                a.WriteU32((c.S1 + 0x7C), c.S0);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    a.WriteU32((c.S1 + 0x34), c.V0);
                }
                else
                {
                    a.WriteU32((c.S1 + 0x34), c.V0);
                    c.T1 = 0xF;
                    c.T0 = 0xD;
                    c.A1 = 0x9C;
                    c.A0 = 0x84;
                    c.V1 = 0x4;
                    c.V0 = 0x7C;
                    c.A3 = 0x5F;
                    c.A2 = 0x2;
                    // Walks the list through the next pointer at node+0 until it reads 0, giving
                    // every node the same values; the byte pairs at +0xC, +0x18, +0x24 and +0x30
                    // become 0x9C/4, 0x84/4, 0x9C/0x7C and 0x84/0x7C.
                    do
                    {
                        Interrupts.Poll(c, m);
                        a.WriteU16((c.S0 + 0x1A), (ushort) c.T1);
                        a.WriteU16((c.S0 + 0xE), (ushort) c.T0);
                        a.WriteU8((c.S0 + 0x24), (byte) c.A1);
                        a.WriteU8((c.S0 + 0xC), (byte) c.A1);
                        a.WriteU8((c.S0 + 0x30), (byte) c.A0);
                        a.WriteU8((c.S0 + 0x18), (byte) c.A0);
                        a.WriteU8((c.S0 + 0x19), (byte) c.V1);
                        a.WriteU8((c.S0 + 0xD), (byte) c.V1);
                        a.WriteU8((c.S0 + 0x31), (byte) c.V0);
                        a.WriteU8((c.S0 + 0x25), (byte) c.V0);
                        a.WriteU16((c.S0 + 0x26), (ushort) c.A3);
                        a.WriteU16((c.S0 + 0x32), (ushort) c.A2);
                        c.S0 = a.ReadU32((c.S0 + 0x0));
                    } while (c.S0 != 0);
                }
            }
            // State 1 step: the angle at +0x80 grows by 8 and is compared as a signed 16-bit
            // value; results up to 768 (0x300) keep the state.
            c.V0 = a.ReadU16((c.S1 + 0x80));
            c.V0 = c.V0 + 8;
            a.WriteU16((c.S1 + 0x80), (ushort) c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint) ((int) c.V0 >> 16);
            c.V0 = ((int) c.V0 < 769) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 0x300;
                goto L_80136620;
            }
            // Past 768, the angle is clamped to 0x300, the speed at +0x82 is reset to 0 and the
            // state advances. So 0x300 becomes 0x308, is clamped back to 0x300, and the entity
            // moves to state 2.
            c.V0 = 0x300;
            c.V1 = a.ReadU16((c.S1 + 0x2C));
            a.WriteU16((c.S1 + 0x80), (ushort) c.V0);
            a.WriteU16((c.S1 + 0x82), (ushort) 0);
            c.V1 = c.V1 + 1;
            a.WriteU16((c.S1 + 0x2C), (ushort) c.V1);
            goto L_80136620;
            // State 2 adds the signed speed at +0x82 to +0x80 in 16-bit arithmetic, then lowers
            // the speed by 4. Starting from 0x300 with speed 0, the k-th call leaves 768 -
            // 2k(k-1): that is 8 after the 20th call and -72 after the 21st.
            L_801366FC:
            c.V0 = a.ReadU16((c.S1 + 0x80));
            c.V1 = a.ReadU16((c.S1 + 0x82));
            c.V0 = c.V0 + c.V1;
            a.WriteU16((c.S1 + 0x80), (ushort) c.V0);
            c.V0 = a.ReadU16((c.S1 + 0x82));
            c.V1 = (uint) (short) a.ReadU16((c.S1 + 0x80));
            c.V0 = c.V0 - 4;
            if ((int) c.V1 >= 0)
            {
                a.WriteU16((c.S1 + 0x82), (ushort) c.V0);
                goto L_80136620;
            }
            // Once the angle goes negative, PlaySfxPositional_np3 is called with 0x79D, the angle
            // is zeroed, a countdown of 0x20 goes to +0x84, and the state advances through the
            // store at L_80136618.
            a.WriteU16((c.S1 + 0x82), (ushort) c.V0);
            c.A0 = 0x79D;
            c.RA = 0x801B2DD8;
            PlaySfxPositional_np3(c, m);
            c.V0 = a.ReadU16((c.S1 + 0x2C));
            c.V1 = 0x20;
            a.WriteU16((c.S1 + 0x80), (ushort) 0);
            a.WriteU16((c.S1 + 0x84), (ushort) c.V1);
            c.V0 = c.V0 + 1;
            goto L_80136618;
            // State 3 counts +0x84 down, testing only its low 16 bits. From 0x20, the 32nd call
            // reaches 0 and sets the state back to 1, where the angle rises from 0 again.
            L_80136824:
            c.V0 = a.ReadU16((c.S1 + 0x84));
            c.V0 = c.V0 - 1;
            a.WriteU16((c.S1 + 0x84), (ushort) c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0x1;
                goto L_80136620;
            }
            c.V0 = 0x1;
            // Shared store of the new state for states 2 and 3.
            L_80136618:
            a.WriteU16((c.S1 + 0x2C), (ushort) c.V0);
            // Every call that did not destroy the entity reaches here, whatever the state. Drawing
            // reads the list pointer at +0x7C, so setup must have run on this call or an earlier
            // one.
            L_80136620:
            c.A0 = 0x400;
            c.RA = 0x801B2E18;
            SoTN_main.SetGeomScreen(c, m);
            // S4 walks a table at 0x80180EEC in 16-byte entries, with S2 at each entry's last
            // word; S3 counts the two halves, and S5 is the matrix buffer at SP+0x40. The screen
            // offset comes from the signed halfwords at entity+0x2 and +0x6.
            c.S4 = 0x80180000;
            c.S4 = c.S4 + 0xEEC;
            c.S3 = 0;
            c.S5 = c.SP + 0x40;
            c.A0 = (uint) (short) a.ReadU16((c.S1 + 0x2));
            c.A1 = (uint) (short) a.ReadU16((c.S1 + 0x6));
            c.S2 = c.S4 + 0xC;
            c.RA = 0x801B2E38;
            SoTN_main.SetGeomOffset(c, m);
            c.S0 = a.ReadU32((c.S1 + 0x7C));
            // Two passes, one per node, taking S0 from each next pointer without testing it, so
            // the list needs at least two nodes. The first pass uses angle -(+0x80) and x offset
            // -24 (0xFFFFFFE8); the second uses +(+0x80) and 25 (0x19), mirroring the halves.
            do
            {
                Interrupts.Poll(c, m);
                if (c.S3 == 0)
                {
                    a.WriteU16((c.SP + 0x28), (ushort) 0);
                }
                else
                {
                    a.WriteU16((c.SP + 0x28), (ushort) 0);
                    c.V0 = a.ReadU16((c.S1 + 0x80));
                    a.WriteU16((c.SP + 0x2A), (ushort) c.V0);
                    goto L_801369DC;
                }
                c.V0 = a.ReadU16((c.S1 + 0x80));
                c.V0 = 0 - c.V0;
                a.WriteU16((c.SP + 0x2A), (ushort) c.V0);
                L_801369DC:
                a.WriteU16((c.SP + 0x2C), (ushort) 0);
                // The rotation vector at SP+0x28 is (0, angle, 0); RotMatrix turns it into the
                // matrix at SP+0x40.
                c.A0 = c.SP + 0x28;
                c.A1 = c.SP + 0x40;
                c.RA = 0x801B2E70;
                SoTN_main.RotMatrix(c, m);
                if (c.S3 != 0)
                {
                    c.V0 = 0x19;
                }
                else
                {
                    c.V0 = 0x19;
                    c.V0 = 0xFFFFFFE8;
                }
                // The translation vector at SP+0x30 is (x offset, 0, 0x400); it is applied to the
                // same matrix before both are loaded.
                a.WriteU32((c.SP + 0x30), (uint) c.V0);
                c.A0 = c.S5;
                c.A1 = c.SP + 0x30;
                c.V0 = 0x400;
                a.WriteU32((c.SP + 0x34), (uint) 0);
                a.WriteU32((c.SP + 0x38), (uint) c.V0);
                c.RA = 0x801B2E98;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S5;
                c.RA = 0x801B2EA0;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S5;
                c.RA = 0x801B2EA8;
                SoTN_main.SetTransMatrix(c, m);
                // RotTransPers4 takes six stack arguments at SP+0x10..0x24: output pointers
                // node+8, +0x14, +0x20 and +0x2C, then the stack words at SP+0x60 and SP+0x64.
                c.V0 = c.S0 + 0x8;
                a.WriteU32((c.SP + 0x10), (uint) c.V0);
                c.V0 = c.S0 + 0x14;
                a.WriteU32((c.SP + 0x14), (uint) c.V0);
                c.V0 = c.S0 + 0x20;
                a.WriteU32((c.SP + 0x18), (uint) c.V0);
                c.V0 = c.S0 + 0x2C;
                a.WriteU32((c.SP + 0x1C), (uint) c.V0);
                c.V0 = c.SP + 0x60;
                a.WriteU32((c.SP + 0x20), (uint) c.V0);
                c.V0 = c.SP + 0x64;
                a.WriteU32((c.SP + 0x24), (uint) c.V0);
                // The register arguments are the current entry's words 0–3 (S4, then S2-8, S2-4
                // and S2). Both pointers then move 16 bytes, so the second pass reads the next
                // entry.
                c.A1 = a.ReadU32((c.S2 - 0x8));
                c.A2 = a.ReadU32((c.S2 - 0x4));
                c.A3 = a.ReadU32((c.S2 + 0x0));
                c.S2 = c.S2 + 0x10;
                c.A0 = a.ReadU32((c.S4 + 0x0));
                c.S4 = c.S4 + 0x10;
                c.S3 = c.S3 + 0x1;
                c.RA = 0x801B2EF8;
                SoTN_main.RotTransPers4(c, m);
                // The loop test uses the already-incremented counter and is computed before S0
                // moves to the next node.
                c.V0 = ((int) c.S3 < 2) ? 1u : 0u;
                c.S0 = a.ReadU32((c.S0 + 0x0));
            } while (c.V0 != 0);
            L_80136B1C:
            c.RA = a.ReadU32((c.SP + 0x80));
            c.S5 = a.ReadU32((c.SP + 0x7C));
            c.S4 = a.ReadU32((c.SP + 0x78));
            c.S3 = a.ReadU32((c.SP + 0x74));
            c.S2 = a.ReadU32((c.SP + 0x70));
            c.S1 = a.ReadU32((c.SP + 0x6C));
            c.S0 = a.ReadU32((c.SP + 0x68));
            c.SP = c.SP + 0x88;
        }

        /// <summary>
        /// When the state at +0x2C is 0, sets up the entity; then, unless setup destroyed it, draws
        /// three lit faces from the node list at +0x7C. It has no further states, and the angle it
        /// reads from +0x84 is written as 0 during setup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityCastleDoor_np3(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 0xD0;
            a.WriteU32((c.SP + 0xB4), c.S1);
            c.S1 = c.A0;
            a.WriteU32((c.SP + 0xCC), c.RA);
            a.WriteU32((c.SP + 0xC8), c.S6);
            a.WriteU32((c.SP + 0xC4), c.S5);
            a.WriteU32((c.SP + 0xC0), c.S4);
            a.WriteU32((c.SP + 0xBC), c.S3);
            a.WriteU32((c.SP + 0xB8), c.S2);
            a.WriteU32((c.SP + 0xB0), c.S0);
            // Copies the 8 bytes at 0x801B1EA0 to SP+0x98 with paired left/right word loads and
            // stores, which work whatever the alignment; this block is the input vector for the
            // first RotMatrix below.
            c.A1 = 0x801B0000;
            c.A1 = c.A1 + 0x1EA0;
            c.V0 = a.ReadWordLeft(c.V0, c.A1 + 0x3);
            c.V0 = a.ReadWordRight(c.V0, c.A1 + 0x0);
            c.V1 = a.ReadWordLeft(c.V1, c.A1 + 0x7);
            c.V1 = a.ReadWordRight(c.V1, c.A1 + 0x4);
            a.WriteWordLeft((c.SP + 0x9B), c.V0);
            a.WriteWordRight((c.SP + 0x98), c.V0);
            a.WriteWordLeft((c.SP + 0x9F), c.V1);
            a.WriteWordRight((c.SP + 0x9C), c.V1);
            c.V0 = a.ReadU16((c.S1 + 0x2C));
            if (c.V0 == 0)
            {
                // Setup mirrors the window routine, using data at 0x80180A6C and A1=3 for the slot
                // call; -1 destroys the entity and skips drawing.
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xA6C;
                c.RA = 0x801B2FA0;
                InitializeEntity_np3(c, m);
                c.A0 = 0x4;
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32((c.V0 - 0x3848));
                c.A1 = 0x3;
                c.RA = 0x801B2FB8;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint) ((int) c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 != c.V0)
                {
                    c.V0 = c.A1 << 1;
                }
                else
                {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801B2FD4;
                    DestroyEntity_np3(c, m);
                    goto L_801370AC;
                }
                // Same 52-byte stride: index 2 gives 104 (0x68), so S0 = 0x80087054.
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xFE0;
                c.S2 = 0;
                c.T3 = 0xF;
                c.T2 = 0x41;
                c.T1 = 0x6A;
                c.T0 = 0x2;
                c.A3 = 0x1;
                c.A2 = 0x81;
                c.V0 = a.ReadU32((c.S1 + 0x34));
                c.V1 = 0x800000;
                a.WriteU32((c.S1 + 0x64), c.A1);
                a.WriteU32((c.S1 + 0x7C), c.S0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32((c.S1 + 0x34), c.V0);
            // Fills exactly three nodes, following next pointers without testing them. Each node
            // gets fixed halfwords at +0x1A, +0xE, +0x26 and +0x32, 1 at +0xD/+0x19, 0x81 at
            // +0x25/+0x31, and two bytes from 0x80180FE0: the first to +0xC and +0x24, the second
            // to +0x18 and +0x30. A0 advances two bytes per node.
            L_80136D48:
                Interrupts.Poll(c, m);
                a.WriteU16((c.S0 + 0x1A), (ushort) c.T3);
                a.WriteU16((c.S0 + 0xE), (ushort) c.T2);
                a.WriteU16((c.S0 + 0x26), (ushort) c.T1);
                a.WriteU16((c.S0 + 0x32), (ushort) c.T0);
                c.V0 = a.ReadU8((c.A0 + 0x0));
                c.A0 = c.A0 + 0x1;
                c.S2 = c.S2 + 0x1;
                a.WriteU8((c.S0 + 0x24), (byte) c.V0);
                a.WriteU8((c.S0 + 0xC), (byte) c.V0);
                c.V0 = a.ReadU8((c.A0 + 0x0));
                a.WriteU8((c.S0 + 0x19), (byte) c.A3);
                a.WriteU8((c.S0 + 0xD), (byte) c.A3);
                a.WriteU8((c.S0 + 0x31), (byte) c.A2);
                a.WriteU8((c.S0 + 0x25), (byte) c.A2);
                a.WriteU8((c.S0 + 0x30), (byte) c.V0);
                a.WriteU8((c.S0 + 0x18), (byte) c.V0);
                c.V0 = ((int) c.S2 < 3) ? 1u : 0u;
                c.S0 = a.ReadU32((c.S0 + 0x0));
                if (c.V0 != 0)
                {
                    c.A0 = c.A0 + 0x1;
                    goto L_80136D48;
                }
                c.A0 = c.A0 + 0x1;
                a.WriteU16((c.S1 + 0x84), (ushort) 0);
                // Writes eight halfwords from 0x80180FF8 to base + 2*(0x445 + 0x20*i), where base
                // is the word at 0x80073084 and is re-read each pass. So i=0 lands at base+0x88A
                // and i=1 at base+0x8CA, with entries 0x40 bytes apart.
                c.A2 = 0x445;
                c.S2 = 0;
                c.A1 = 0x80180000;
                c.A1 = c.A1 + 0xFF8;
            L_80136E08:
                Interrupts.Poll(c, m);
                c.V1 = c.A2 << 1;
                c.A2 = c.A2 + 0x20;
                c.A0 = a.ReadU16((c.A1 + 0x0));
                c.A1 = c.A1 + 0x2;
                c.V0 = 0x80070000;
                c.V0 = a.ReadU32((c.V0 + 0x3084));
                c.S2 = c.S2 + 0x1;
                c.V1 = c.V1 + c.V0;
                c.V0 = ((int) c.S2 < 8) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    a.WriteU16((c.V1 + 0x0), (ushort) c.A0);
                    goto L_80136E08;
                }
                a.WriteU16((c.V1 + 0x0), (ushort) c.A0);
            }
            // S6 walks a vertex table at 0x80180F6C in 16-byte entries, with S4 at each entry's
            // last word; S5 walks words at 0x80180FD4, one per face.
            c.A0 = 0x300;
            c.RA = 0x801B30CC;
            SoTN_main.SetGeomScreen(c, m);
            c.S6 = 0x80180000;
            c.S6 = c.S6 + 0xF6C;
            c.S5 = 0x80180000;
            c.S5 = c.S5 + 0xFD4;
            c.S2 = 0;
            c.A0 = (uint) (short) a.ReadU16((c.S1 + 0x2));
            c.A1 = (uint) (short) a.ReadU16((c.S1 + 0x6));
            c.S4 = c.S6 + 0xC;
            c.RA = 0x801B30F0;
            SoTN_main.SetGeomOffset(c, m);
            // The matrix at SP+0x48 is built from the copied vector at SP+0x98. RotMatrixY then
            // applies the angle from +0x84, stored at SP+0x32 inside the vector (0, angle, 0) at
            // SP+0x30, and the translation (0, 0, 0x334) is added last.
            c.A0 = c.SP + 0x98;
            c.S0 = c.SP + 0x48;
            a.WriteU16((c.SP + 0x30), (ushort) 0);
            c.V0 = a.ReadU16((c.S1 + 0x84));
            c.A1 = c.S0;
            a.WriteU16((c.SP + 0x34), (ushort) 0);
            a.WriteU16((c.SP + 0x32), (ushort) c.V0);
            c.RA = 0x801B3110;
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint) (short) a.ReadU16((c.SP + 0x32));
            c.A1 = c.S0;
            c.RA = 0x801B311C;
            SoTN_main.RotMatrixY(c, m);
            c.A0 = c.S0;
            c.A1 = c.SP + 0x38;
            c.V0 = 0x334;
            a.WriteU32((c.SP + 0x38), (uint) 0);
            a.WriteU32((c.SP + 0x3C), (uint) 0);
            a.WriteU32((c.SP + 0x40), (uint) c.V0);
            c.RA = 0x801B3138;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B3140;
            SoTN_main.SetRotMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B3148;
            SoTN_main.SetTransMatrix(c, m);
            // Lighting uses a back colour of 0x80 in each channel and two stack colours:
            // (0x80,0x80,0x80,4) at SP+0x88 and (0x40,0x40,0x40,4) at SP+0x90. It also builds a
            // light matrix by RotMatrix from the vector at SP+0x30 and loads the colour matrix at
            // 0x80180F9C.
            c.A0 = 0x80;
            c.A1 = 0x80;
            c.A2 = 0x80;
            c.RA = 0x801B3158;
            SoTN_main.SetBackColor(c, m);
            c.A0 = c.SP + 0x30;
            c.S0 = c.SP + 0x68;
            c.A1 = c.S0;
            c.V0 = 0x80;
            c.V1 = 0x4;
            a.WriteU8((c.SP + 0x88), (byte) c.V0);
            a.WriteU8((c.SP + 0x89), (byte) c.V0);
            a.WriteU8((c.SP + 0x8A), (byte) c.V0);
            c.V0 = 0x40;
            a.WriteU8((c.SP + 0x8B), (byte) c.V1);
            a.WriteU8((c.SP + 0x90), (byte) c.V0);
            a.WriteU8((c.SP + 0x91), (byte) c.V0);
            a.WriteU8((c.SP + 0x92), (byte) c.V0);
            a.WriteU8((c.SP + 0x93), (byte) c.V1);
            c.RA = 0x801B3194;
            SoTN_main.RotMatrix(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xF9C;
            c.RA = 0x801B31A4;
            SoTN_main.SetColorMatrix(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B31AC;
            SoTN_main.SetLightMatrix(c, m);
            c.S0 = a.ReadU32((c.S1 + 0x7C));
        L_80137000:
            Interrupts.Poll(c, m);
            // RotAverageNclip4 gets output pointers node+8, +0x14, +0x20 and +0x2C and the words
            // at SP+0xA0..0xA8 on the stack, with the current vertex entry's four words in A0–A3.
            // S1 is reused as node+4 for NormalColorCol, and the entity pointer is restored at
            // exit.
            c.V0 = c.S0 + 0x8;
            a.WriteU32((c.SP + 0x10), (uint) c.V0);
            c.V0 = c.S0 + 0x14;
            a.WriteU32((c.SP + 0x14), (uint) c.V0);
            c.V0 = c.S0 + 0x20;
            a.WriteU32((c.SP + 0x18), (uint) c.V0);
            c.V0 = c.S0 + 0x2C;
            a.WriteU32((c.SP + 0x1C), (uint) c.V0);
            c.V0 = c.SP + 0xA0;
            a.WriteU32((c.SP + 0x20), (uint) c.V0);
            c.V0 = c.SP + 0xA4;
            a.WriteU32((c.SP + 0x24), (uint) c.V0);
            c.V0 = c.SP + 0xA8;
            a.WriteU32((c.SP + 0x28), (uint) c.V0);
            c.A0 = a.ReadU32((c.S6 + 0x0));
            c.A1 = a.ReadU32((c.S4 - 0x8));
            c.A2 = a.ReadU32((c.S4 - 0x4));
            c.A3 = a.ReadU32((c.S4 + 0x0));
            c.S1 = c.S0 + 0x4;
            c.RA = 0x801B3204;
            SoTN_main.RotAverageNclip4(c, m);
            c.A1 = c.SP + 0x88;
            c.A2 = c.S1;
            c.A0 = a.ReadU32((c.S5 + 0x0));
            c.S3 = c.V0;
            c.RA = 0x801B3218;
            SoTN_main.NormalColorCol(c, m);
            // The colour at +4 is copied to +0x10, +0x1C and +0x28. For the second and third
            // faces, a second NormalColorCol with the 0x40 colour writes node+4 again, and that
            // result goes to +0x1C; +0x10 and +0x28 keep the first result.
            c.V0 = a.ReadU32((c.S0 + 0x4));
            c.V1 = a.ReadU32((c.S0 + 0x4));
            c.A0 = a.ReadU32((c.S0 + 0x4));
            a.WriteU32((c.S0 + 0x10), (uint) c.V0);
            a.WriteU32((c.S0 + 0x1C), (uint) c.V1);
            if (c.S2 == 0)
            {
                a.WriteU32((c.S0 + 0x28), (uint) c.A0);
            }
            else
            {
                a.WriteU32((c.S0 + 0x28), (uint) c.A0);
                c.A1 = c.SP + 0x90;
                c.A0 = a.ReadU32((c.S5 + 0x0));
                c.A2 = c.S1;
                c.RA = 0x801B3244;
                SoTN_main.NormalColorCol(c, m);
                c.V0 = a.ReadU32((c.S0 + 0x4));
                a.WriteU32((c.S0 + 0x1C), (uint) c.V0);
            }
            // A positive RotAverageNclip4 result stores 6 at +0x32; zero or negative stores 8.
            if ((int) c.S3 > 0)
            {
                c.V0 = 0x6;
            }
            else
            {
                c.V0 = 0x6;
                c.V0 = 0x8;
            }
            a.WriteU16((c.S0 + 0x32), (ushort) c.V0);
            // Moves to the next node and advances both table pointers by 16. S5 advances by 4 on
            // the exit path as well.
            c.S0 = a.ReadU32((c.S0 + 0x0));
            c.S4 = c.S4 + 0x10;
            c.S6 = c.S6 + 0x10;
            c.S2 = c.S2 + 0x1;
            c.V0 = ((int) c.S2 < 3) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_80137258;
            }
            c.S5 = c.S5 + 0x4;
            goto L_80137000;
        L_80137258:
            c.S5 = c.S5 + 0x4;
        // Common exit for the drawn and destroy paths.
        L_801370AC:
            c.RA = a.ReadU32((c.SP + 0xCC));
            c.S6 = a.ReadU32((c.SP + 0xC8));
            c.S5 = a.ReadU32((c.SP + 0xC4));
            c.S4 = a.ReadU32((c.SP + 0xC0));
            c.S3 = a.ReadU32((c.SP + 0xBC));
            c.S2 = a.ReadU32((c.SP + 0xB8));
            c.S1 = a.ReadU32((c.SP + 0xB4));
            c.S0 = a.ReadU32((c.SP + 0xB0));
            c.SP = c.SP + 0xD0;
        }
    }
}
