/*
 * Three routines drive short-lived effect entities and a surface check, using a CPU register
 * context and emulated memory. Each takes an entity address in A0, keeps it in S1, and saves and
 * restores the registers it uses in its own stack frame. The two entity routines branch on the
 * halfword at +44: 0 runs setup, and 1 runs per-frame motion. Setup takes a list of linked nodes
 * through a function pointer and writes their index at +100, so later frames can find the same
 * nodes. The third routine probes a point below another entity, may spawn a child entity once, and
 * returns a 0/1 result in V0.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled;

namespace Recompiled;
public static partial class SoTN_np3
{
    /// <summary>
    /// Sets up a drop that fades out. The parameter halfword at +48 supplies a table index in its
    /// low byte and a direction in its high byte. The shared update block runs on the setup frame
    /// and on every later frame whose step is not 0, and it destroys the entity once node
    /// brightness drops below 8.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySmallWaterDrop_np3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // A 56-byte frame holds RA and S0–S6, and these are restored in the epilogue before SP is
        // moved back.
        c.SP -= 56;
        mem.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 52, c.RA);
        mem.WriteU32(c.SP + 48, c.S6);
        mem.WriteU32(c.SP + 44, c.S5);
        mem.WriteU32(c.SP + 40, c.S4);
        mem.WriteU32(c.SP + 36, c.S3);
        mem.WriteU32(c.SP + 32, c.S2);
        mem.WriteU32(c.SP + 24, c.S0);
        // The low byte (S4) later selects an 8-byte table entry, and the masked high byte (S5,
        // copied to S6) picks the direction; for example, 0x0203 gives S4=3 and S5=0x0200.
        c.S4 = mem.ReadU16(c.S1 + 48);
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.S5 = c.S4 & 0xff00;
        c.S4 = c.S4 & 0xff;
        bool update = true;
        if (c.V1 == 0)
        {
            c.S6 = c.S5;
            c.A0 = 0x80180000;
            c.A0 = (uint)((int)c.A0 + 2704);
            c.RA = 0x801C5FBC;
            InitializeEntity_np3(c, m);
            c.A0 = 1;
            c.V0 = 0x80040000;
            // The call goes through a function pointer read from memory. A0=1 and A1=1 are its
            // arguments, and it returns a node-list index in V0.
            c.V0 = (uint)(int)mem.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 0x801C5FD4;
            Dispatcher.Call(c, m, c.V0);
            // The shift pair sign-extends the low 16 bits, so a 0xFFFF result compares equal to -1
            // and leaves update false, which routes straight to destruction.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                update = false;
            }
            else
            {
                // The shifts and adds compute A0*52 (((A0*3)*4+A0)*4), so index 3 lands 156 bytes
                // past the list base held in V1.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = (uint)((int)c.V1 + 28652);
                c.S0 = c.V0 + c.V1;
                c.S2 = mem.ReadU16(c.S1 + 2);
                c.S3 = mem.ReadU16(c.S1 + 6);
                // Bit 0x800000 is ORed into the flags word at +52, and the node index is stored at
                // +100 for the per-frame update.
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                mem.WriteU32(c.S1 + 100, (uint)c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, (uint)c.V0);
                c.RA = 0x801C6024;
                // The routine at this address is called for a value whose low two bits (0–3)
                // jitter the position: +6 always moves down by that amount, and +2 moves in the
                // direction of the high byte.
                Dispatcher.Call(c, m, 0x801B90BC);
                c.V0 = c.V0 & 3;
                c.S3 = (uint)c.S3 - c.V0;
                c.V0 = c.S5 << 16;
                // S5<<16 is positive only when the high byte is 0x01–0x7F, so a high byte of 0 or
                // ≥0x80 takes the subtracting branch.
                if ((int)c.V0 > 0)
                {
                    c.RA = 0x801C6040;
                    Dispatcher.Call(c, m, 0x801B90BC);
                    c.V0 = c.V0 & 3;
                    c.S2 = c.S2 + c.V0;
                }
                else
                {
                    c.RA = 0x801C6054;
                    Dispatcher.Call(c, m, 0x801B90BC);
                    c.V0 = c.V0 & 3;
                    c.S2 = (uint)c.S2 - c.V0;
                }
                mem.WriteU16(c.S1 + 2, (ushort)c.S2);
                if (c.S0 == 0)
                {
                    mem.WriteU16(c.S1 + 6, (ushort)c.S3);
                }
                else
                {
                    mem.WriteU16(c.S1 + 6, (ushort)c.S3);
                    c.A0 = 2;
                    c.V1 = 0x60;
                    c.A2 = 0x80;
                    c.A1 = 0x33;
                    // Every node in the linked chain, starting at S0, gets the same setup: sizes
                    // 2, position S2/S3, bytes 0x60/0x60/0x80, flags 0x33, and a depth of the
                    // entity's +36 plus 2. The first word of each node is the next pointer, and 0
                    // ends the chain.
                    do
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.S0 + 12, (byte)c.A0);
                        mem.WriteU8(c.S0 + 13, (byte)c.A0);
                        mem.WriteU16(c.S0 + 8, (ushort)c.S2);
                        mem.WriteU16(c.S0 + 10, (ushort)c.S3);
                        mem.WriteU8(c.S0 + 4, (byte)c.V1);
                        mem.WriteU8(c.S0 + 5, (byte)c.V1);
                        mem.WriteU8(c.S0 + 6, (byte)c.A2);
                        c.V0 = mem.ReadU16(c.S1 + 36);
                        mem.WriteU16(c.S0 + 50, (ushort)c.A1);
                        c.V0 = c.V0 + 2;
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.S0 = mem.ReadU32(c.S0);
                    } while (c.S0 != 0);
                }
                // The 32-bit value at table+S4*8 becomes the velocity at +8, negated when the
                // sign-extended high byte is positive and then offset by that byte value times 16.
                // For example, 0x0203 reads entry 3, negates it, and adds 0x2000.
                c.A1 = c.S4 << 3;
                c.At = 0x80180000;
                c.At += c.A1;
                c.V1 = mem.ReadU32(c.At + 8708);
                c.A0 = 0x80180000;
                c.A0 = (uint)((int)c.A0 + 8708);
                c.V0 = c.S6 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V0 > 0)
                {
                    c.V1 = 0 - c.V1;
                }
                c.V0 = c.V0 << 4;
                c.V0 = c.V1 + c.V0;
                mem.WriteU32(c.S1 + 8, (uint)c.V0);
                c.V0 = (uint)c.A0 + c.A1;
                // The second word of the same table entry becomes the vertical velocity at +12,
                // and +124 is set to 0x4000, which step 1 adds to +12 every frame.
                c.V1 = mem.ReadU32(c.V0 + 4);
                c.V0 = 0x4000;
                mem.WriteU32(c.S1 + 124, (uint)c.V0);
                mem.WriteU32(c.S1 + 12, (uint)c.V1);
            }
        }
        else
        {
            c.S6 = c.S5;
            c.V0 = 1;
            // Only step 1 moves the entity and then accelerates it by +124. Other nonzero steps
            // skip the motion but still run the update below.
            if (c.V1 == c.V0)
            {
                c.A0 = c.S1;
                c.RA = 0x801C610C;
                MoveEntity_np3(c, m);
                c.V0 = mem.ReadU32(c.S1 + 12);
                c.V1 = mem.ReadU32(c.S1 + 124);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S1 + 12, (uint)c.V0);
            }
        }

        bool destroy = true;
        if (update)
        {
            // The node is found again from the index at +100 using the same 52-byte stride, and
            // the entity position is copied into it.
            c.S2 = mem.ReadU16(c.S1 + 2);
            c.V1 = mem.ReadU32(c.S1 + 100);
            c.S3 = mem.ReadU16(c.S1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = (uint)((int)c.V1 + 28652);
            c.S0 = c.V0 + c.V1;
            c.V0 = mem.ReadU8(c.S0 + 6);
            mem.WriteU16(c.S0 + 8, (ushort)c.S2);
            // When the node byte at +6 is already below 8, destroy stays true.
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            if (c.V0 != 0)
            {
                mem.WriteU16(c.S0 + 10, (ushort)c.S3);
            }
            else
            {
                // Otherwise +6 loses 8 (adding 248 wraps as a byte), and +5 loses 6 and is written
                // to both +4 and +5. Starting from 0x80, the byte goes 0x80, 0x78 … 8, then 0, so
                // destruction comes on the frame that finds 0.
                mem.WriteU16(c.S0 + 10, (ushort)c.S3);
                c.V1 = mem.ReadU8(c.S0 + 5);
                c.V0 = mem.ReadU8(c.S0 + 6);
                c.V1 = c.V1 - 6;
                c.V0 = c.V0 + 248;
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V1);
                mem.WriteU8(c.S0 + 4, (byte)c.V1);
                destroy = false;
            }
        }

        // This point is reached when the node request failed during setup or the fade has
        // finished.
        if (destroy)
        {
            c.A0 = c.S1;
            c.RA = 0x801C6188;
            DestroyEntity_np3(c, m);
        }

        c.RA = mem.ReadU32(c.SP + 52);
        c.S6 = mem.ReadU32(c.SP + 48);
        c.S5 = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 56;
    }

    /// <summary>
    /// Sets up a burst of nodes and animates them. Setup gives every node except the last one a
    /// random position around the entity, a random fall speed, and a lifetime. Frame updates apply
    /// velocity and acceleration to each node until the entity countdown at +124 runs out, and then
    /// the entity is destroyed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityWaterDrop_np3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 48;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 40, c.RA);
        mem.WriteU32(c.SP + 36, c.S5);
        mem.WriteU32(c.SP + 32, c.S4);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 16, c.S0);
        // The entity x at +2 (S5) and y at +6 (S4) are latched once and used as the centre for
        // random node placement.
        c.S5 = mem.ReadU16(c.S1 + 2);
        c.V1 = mem.ReadU16(c.S1 + 44);
        c.S4 = mem.ReadU16(c.S1 + 6);
        bool clearLast = false;
        bool destroy = false;
        if (c.V1 == 0)
        {
            c.V0 = 1;
            c.A0 = 0x80180000;
            c.A0 = (uint)((int)c.A0 + 2704);
            c.RA = 0x801C620C;
            InitializeEntity_np3(c, m);
            c.A0 = 0x11;
            c.V0 = 0x80040000;
            c.V0 = (uint)(int)mem.ReadU32(c.V0 - 14368);
            c.A1 = 0x21;
            c.RA = 0x801C6224;
            // The node list is requested with A0=0x11 and A1=0x21 through a pointer read from
            // memory. A -1 result (after sign extension) destroys the entity.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                destroy = true;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = (uint)((int)c.V1 + 28652);
                c.S0 = c.V0 + c.V1;
                c.S2 = 0xFF;
                c.S3 = 0x2;
                // The countdown at +124 starts at 0x2F (47), so the entity lasts 47 step-1 frames
                // before it is destroyed.
                c.V0 = 0x2F;
                mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                mem.WriteU32(c.S1 + 100, (uint)c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S1 + 52, (uint)c.V0);
                c.V0 = 0x73;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 36);
                    c.V1 = mem.ReadU32(c.S0);
                    c.V0 = c.V0 + 2;
                    // The loop stops at the node whose next pointer is 0. That last node gets only
                    // flags and depth here and is cleared after the loop, so S0 must still point
                    // at it then.
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                        break;
                    }
                    mem.WriteU16(c.S0 + 38, (ushort)c.V0);
                    // The fractional halfwords at +16 and +20 are zeroed. The fall speed at +28 is
                    // rand*8 plus the entity's value at +12.
                    mem.WriteU16(c.S0 + 20, 0);
                    mem.WriteU16(c.S0 + 16, 0);
                    c.RA = 0x801C62A0;
                    SoTN_main.rand(c, m);
                    c.V1 = mem.ReadU32(c.S1 + 12);
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S0 + 28, (uint)c.V0);
                    c.RA = 0x801C62B4;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 0xF;
                    // Node y is the entity y plus 0–15. Node x is the entity x plus 0–31 minus 16,
                    // which spreads the nodes from x-16 to x+15.
                    c.V0 = c.S4 + c.V0;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.RA = 0x801C62C4;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 31;
                    c.V0 = c.S5 + c.V0;
                    c.V0 = c.V0 - 16;
                    mem.WriteU16(c.S0 + 18, (ushort)c.V0);
                    c.RA = 0x801C62D8;
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 15;
                    c.V1 = mem.ReadU16(c.S0 + 18);
                    c.A0 = mem.ReadU16(c.S0 + 22);
                    c.V0 = c.V0 + 32;
                    // The per-node lifetime at +36 is 32–47 frames. The colour bytes start at
                    // 0xFF, and both sizes start at 2.
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    mem.WriteU8(c.S0 + 4, (byte)c.S2);
                    mem.WriteU8(c.S0 + 5, (byte)c.S2);
                    mem.WriteU8(c.S0 + 6, (byte)c.S2);
                    mem.WriteU8(c.S0 + 12, (byte)c.S3);
                    mem.WriteU8(c.S0 + 13, (byte)c.S3);
                    mem.WriteU16(c.S0 + 8, (ushort)c.V1);
                    mem.WriteU16(c.S0 + 10, (ushort)c.A0);
                    c.S0 = mem.ReadU32(c.S0);
                    c.V0 = 0x73;
                }
                // After setup, the tail node is cleared by the common block below.
                clearLast = true;
            }
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                // The countdown is decremented and tested in its low 16 bits only, so 0 after
                // decrementing means the entity is destroyed instead of updated.
                c.V0 = mem.ReadU16(c.S1 + 124);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S1 + 124, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.A1 = 0x8000;
                    c.V0 = mem.ReadU32(c.S1 + 100);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000;
                    c.V0 = (uint)((int)c.V0 + 28652);
                    c.S0 = c.V1 + c.V0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU32(c.S0);
                        if (c.V0 == 0)
                        {
                            break;
                        }
                        c.V0 = mem.ReadU16(c.S0 + 8);
                        c.V1 = mem.ReadU16(c.S0 + 36);
                        c.A0 = mem.ReadU16(c.S0 + 10);
                        c.V1 = c.V1 - 1;
                        mem.WriteU16(c.S0 + 36, (ushort)c.V1);
                        c.V1 = c.V1 << 16;
                        // The current node position at +8/+10 is copied into +18/+22 before motion
                        // is applied, and the result is written back to +8/+10 at the end.
                        mem.WriteU16(c.S0 + 18, (ushort)c.V0);
                        if (c.V1 != 0)
                        {
                            mem.WriteU16(c.S0 + 22, (ushort)c.A0);
                        }
                        else
                        {
                            // Once the lifetime at +36 reaches zero, bit 8 is set in the node
                            // flags at +50.
                            mem.WriteU16(c.S0 + 22, (ushort)c.A0);
                            c.V0 = mem.ReadU16(c.S0 + 50);
                            c.V0 = c.V0 | 8;
                            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                        }
                        // The 32-bit word at +20 spans the halfwords at +20 and +22. Adding the
                        // speed to it therefore also moves +22, which is then copied into +10.
                        c.V0 = mem.ReadU32(c.S0 + 20);
                        c.V1 = mem.ReadU32(c.S0 + 28);
                        c.A0 = mem.ReadU32(c.S0 + 28);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S0 + 20, (uint)c.V0);
                        // While the speed at +28 is at most 0x8000 (signed), it grows by 0x3800
                        // each frame. Once it exceeds 0x8000, each colour byte fades by 4 per
                        // frame instead.
                        c.V0 = (uint)((int)c.A1 < (int)c.A0 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = c.A0 + 14336;
                            mem.WriteU32(c.S0 + 28, (uint)c.V0);
                        }
                        else
                        {
                            c.V0 = c.A0 + 14336;
                            c.V0 = mem.ReadU8(c.S0 + 4);
                            c.V1 = mem.ReadU8(c.S0 + 6);
                            c.V0 = c.V0 + 252;
                            mem.WriteU8(c.S0 + 4, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S0 + 5);
                            c.V1 = c.V1 + 252;
                            mem.WriteU8(c.S0 + 6, (byte)c.V1);
                            c.V0 = c.V0 + 252;
                            mem.WriteU8(c.S0 + 5, (byte)c.V0);
                        }
                        c.V0 = mem.ReadU16(c.S0 + 18);
                        c.V1 = mem.ReadU16(c.S0 + 22);
                        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 10, (ushort)c.V1);
                        c.S0 = mem.ReadU32(c.S0);
                    }
                    clearLast = true;
                }
                else
                {
                    // When the countdown is exhausted, the entity is destroyed and the nodes are
                    // not touched.
                    c.A1 = 0x8000;
                    destroy = true;
                }
            }
        }

        if (destroy)
        {
            c.A0 = c.S1;
            c.RA = 0x801C6338;
            DestroyEntity_np3(c, m);
        }

        // This runs on both the setup and update paths, with S0 at the tail node. It zeroes that
        // node's size byte at +12 and its position, and clears bit 8 of its flags (0xFFF7).
        if (clearLast)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0 + 50);
            mem.WriteU8(c.S0 + 12, 0);
            mem.WriteU16(c.S0 + 8, 0);
            mem.WriteU16(c.S0 + 10, 0);
            c.V0 = c.V0 & 65527;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        }

        c.RA = mem.ReadU32(c.SP + 40);
        c.S5 = mem.ReadU32(c.SP + 36);
        c.S4 = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }

    /// <summary>
    /// Probes a point below the entity whose pointer is stored at 0x80070000-15432. A0 supplies the
    /// vertical offset. V0 returns 1 when bit 0 of the probe result is clear and 0 when it is set.
    /// When bit 3 is set and that entity's byte at +160 is 0, it spawns a child entity, makes a
    /// call with 0x7C2, and sets the byte to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CheckMermanEnteringWater_np3(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 72;
        mem.WriteU32(c.SP + 60, c.S1);
        c.S1 = c.A0;
        // The probe is called with x from +2 and y from +6 plus the offset, sign-extended to 16
        // bits, plus A3=0. It writes its result word into the local buffer at SP+16.
        c.A2 = c.SP + 16;
        c.V0 = 0x80070000;
        c.V0 = (uint)(int)mem.ReadU32(c.V0 - 15432);
        c.A3 = 0;
        mem.WriteU32(c.SP + 68, c.RA);
        mem.WriteU32(c.SP + 64, c.S2);
        mem.WriteU32(c.SP + 56, c.S0);
        c.A1 = mem.ReadU16(c.V0 + 6);
        c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2);
        c.V0 = 0x80040000;
        c.V0 = (uint)(int)mem.ReadU32(c.V0 - 14404);
        c.A1 = c.S1 + c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 0x801C64A0;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V1 = c.V0 & 1;
        c.V0 = c.V0 & 8;
        if (c.V0 == 0)
        {
            // S2 holds the return value: V1<1 is 1 exactly when bit 0 was clear.
            c.S2 = (uint)(c.V1 < 1 ? 1 : 0);
        }
        else
        {
            c.S2 = (uint)(c.V1 < 1 ? 1 : 0);
            c.V0 = 0x80070000;
            c.V0 = (uint)(int)mem.ReadU32(c.V0 - 15432);
            c.V0 = mem.ReadU8(c.V0 + 160);
            // The byte at +160 acts as a latch. Once it is 1, later calls with bit 3 set only
            // compute the return value.
            if (c.V0 != 0)
            {
                c.V0 = c.S2;
            }
            else
            {
                c.V0 = c.S2;
                c.A0 = 0x80080000;
                c.A0 = (uint)((int)c.A0 - 8648);
                c.A1 = c.A0 + 4512;
                c.RA = 0x801C64E4;
                // An entity slot is requested with two addresses 4512 bytes apart, and a zero
                // result skips initialising the child.
                AllocEntity_np3(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x33;
                }
                else
                {
                    c.A0 = 0x33;
                    c.A1 = 0x80070000;
                    c.A1 = (uint)(int)mem.ReadU32(c.A1 - 15432);
                    c.A2 = c.S0;
                    c.RA = 0x801C6500;
                    // The child is built from type 0x33 and the source entity. Its y is then
                    // shifted by the same offset, and its depth is copied from the source's +36.
                    CreateEntityFromEntity_np3(c, m);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = 0x80070000;
                    c.V1 = (uint)(int)mem.ReadU32(c.V1 - 15432);
                    c.V0 = c.S1 + c.V0;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.V1 + 36);
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                c.V0 = 0x80040000;
                c.V0 = (uint)(int)mem.ReadU32(c.V0 - 14372);
                c.A0 = 0x7C2;
                c.RA = 0x801C6534;
                // This call and the latch write run even when no slot was allocated, so a failed
                // allocation still sets the latch.
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80070000;
                c.V1 = (uint)(int)mem.ReadU32(c.V1 - 15432);
                c.V0 = 1;
                mem.WriteU8(c.V1 + 160, (byte)c.V0);
            }
        }
        c.V0 = c.S2;
        c.RA = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 72;
    }
}
