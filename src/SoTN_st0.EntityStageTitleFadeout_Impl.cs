/*
 * Runs one frame of an entity whose state, a halfword at offset 0x2C of the entity passed in A0,
 * picks a handler from a seven-entry table of addresses read from memory. The handlers set up a
 * linked chain of nodes reached from the entity's word at 0x7C, and step byte values down by 8 on
 * the first two nodes. They then move two edge positions apart each frame until both pass a
 * -64..320 range, when the entity is marked not to respawn and destroyed. State, timers and edges
 * live in the entity, so each call resumes where the last stopped, and several handlers advance
 * the state and fall straight into the next one in the same call.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_st0
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageTitleFadeout_Impl(CpuContext c, IMemory m) {
        // The cast requires the memory passed in to be a PSMemory; any other IMemory throws
        // InvalidCastException.
        PSMemory pm = (PSMemory)m;
        // Reserves a 32-byte stack frame holding the caller's S0 and RA, which the return path
        // restores; S0 keeps the entity address for the whole call because the calls below may
        // change A0.
        c.SP -= 32u;
        pm.WriteU32(c.SP + 24, c.S0);
        c.S0 = c.A0;
        pm.WriteU32(c.SP + 28, c.RA);
        c.V1 = pm.ReadU16(c.S0 + 44);
        // The compare is unsigned, so only states 0 through 6 have handlers; a state of 7 or more
        // leaves the entity untouched and goes straight to the return path.
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // Each state indexes a table of 4-byte code addresses at 0x801A7AE0, so state 3 reads
            // the word at 0x801A7AEC.
            c.At = 0x801a0000;
            c.At += c.V0;
            c.V0 = pm.ReadU32(c.At + 0x7ae0);
            switch (c.V0)
            {
                case 0x801ab104: goto L_801AB104;
                case 0x801ab20c: goto L_801AB20C;
                case 0x801ab268: goto L_801AB268;
                case 0x801ab2ec: goto L_801AB2EC;
                case 0x801ab344: goto L_801AB344;
                case 0x801ab3d4: goto L_801AB3D4;
                case 0x801ab4e4: goto L_801AB4E4;
                // A table entry that matches none of the handlers below is run through
                // Dispatcher.Call and this method returns at once.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            L_801AB104:
            c.V0 = 0x80180000;
            c.V0 = pm.ReadU32(c.V0 + 0x908);
            // A nonzero word at 0x80180908 here destroys the entity before any setup is done.
            if (c.V0 != 0)
            {
                goto L_801AB5B8;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x5d4;
            c.RA = 0x801ab128;
            InitializeEntity_st0(c, m);
            c.A0 = 0x03;
            c.V0 = 0x80040000;
            // The routine called next is itself read from memory at 0x8003C7B8, gets 3 and 5 in A0
            // and A1, and returns its result in V0.
            c.V0 = pm.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x05;
            c.RA = 0x801ab140;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            // Only the low 16 bits of the result count, sign-extended, so 0xFFFF becomes -1 and
            // destroys the entity.
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffff;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto L_801AB5B8;
            }
            // The shifts and adds multiply the index by 52 (2a, 3a, 12a, 13a, 52a), giving a chain
            // head of 0x80086FEC + 52*index; index 2 yields 0x80087054.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6fec;
            c.A2 = c.V0 + c.V1;
            c.V0 = pm.ReadU32(c.S0 + 0x34);
            c.V1 = 0x00800000;
            // The index is kept at 0x64 and the chain head at 0x7C, which every later state reads;
            // bit 0x00800000 is also set in the entity's word at 0x34.
            pm.WriteU32(c.S0 + 0x64, c.A0);
            pm.WriteU32(c.S0 + 0x7c, c.A2);
            c.V0 = c.V0 | c.V1;
            if (c.A2 != 0)
            {
                pm.WriteU32(c.S0 + 0x34, c.V0);
                c.V0 = 0x08;
                // Walks the chain through the word at offset 0 of each node until it is zero,
                // writing 8 into each node's halfword at 0x32.
                do {
                    Interrupts.Poll(c , m);
                    pm.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                    c.A2 = pm.ReadU32(c.A2 + 0x00);
                } while (c.A2 != 0);
            }
            else
            {
                pm.WriteU32(c.S0 + 0x34, c.V0);
            }
            c.A2 = pm.ReadU32(c.S0 + 0x7c);
            // The first node is reset: bytes 4 to 6 become zero, the word they form is copied to
            // 0x10, 0x1C and 0x28, and fixed halfwords are stored; its 0x32 goes back to 0,
            // replacing the 8 from the loop.
            pm.WriteU8(c.A2 + 0x06, 0x00);
            pm.WriteU8(c.A2 + 0x05, 0x00);
            pm.WriteU8(c.A2 + 0x04, 0x00);
            c.V1 = pm.ReadU32(c.A2 + 0x04);
            c.A0 = pm.ReadU32(c.A2 + 0x04);
            c.A1 = pm.ReadU32(c.A2 + 0x04);
            c.V0 = 0x100;
            pm.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x14, (ushort)c.V0);
            c.V0 = 0xf0;
            pm.WriteU16(c.A2 + 0x2e, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x22, (ushort)c.V0);
            c.V0 = 0x1fd;
            pm.WriteU16(c.A2 + 0x26, (ushort)c.V0);
            c.V0 = 0x20;
            pm.WriteU16(c.A2 + 0x20, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x08, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x16, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x0a, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x32, (ushort)0x00);
            pm.WriteU32(c.A2 + 0x10, c.V1);
            pm.WriteU32(c.A2 + 0x1c, c.A0);
            pm.WriteU32(c.A2 + 0x28, c.A1);
            // The countdown at 0x88 starts at 32, and execution falls through into the next
            // handler in the same call.
            pm.WriteU16(c.S0 + 0x88, (ushort)c.V0);
            L_801AB20C:
            c.V0 = 0x80180000;
            c.V0 = pm.ReadU32(c.V0 + 0x908);
            // Waits here, one call at a time, until the word at 0x80180908 is nonzero; then the
            // first node gets 0xF7 in bytes 4 to 6 and 0x51 at 0x32, and the state advances by
            // one.
            if (c.V0 == 0)
            {
                c.V0 = 0xf7;
                goto L_Return;
            }
            c.V0 = 0xf7;
            c.A2 = pm.ReadU32(c.S0 + 0x7c);
            pm.WriteU8(c.A2 + 0x06, (byte)c.V0);
            pm.WriteU8(c.A2 + 0x05, (byte)c.V0);
            pm.WriteU8(c.A2 + 0x04, (byte)c.V0);
            c.V1 = pm.ReadU32(c.A2 + 0x04);
            c.A0 = pm.ReadU32(c.A2 + 0x04);
            c.A1 = pm.ReadU32(c.A2 + 0x04);
            c.V0 = 0x51;
            pm.WriteU16(c.A2 + 0x32, (ushort)c.V0);
            pm.WriteU32(c.A2 + 0x10, c.V1);
            pm.WriteU32(c.A2 + 0x1c, c.A0);
            pm.WriteU32(c.A2 + 0x28, c.A1);
            c.V0 = pm.ReadU16(c.S0 + 0x2c);
            c.V0 = c.V0 + 0x01;
            pm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            goto L_Return;
            L_801AB268:
            c.A2 = pm.ReadU32(c.S0 + 0x7c);
            // Works on the second node, the one linked from the first, zeroing its bytes and
            // setting halfwords much as the first node was reset.
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            pm.WriteU8(c.A2 + 0x06, (byte)0x00);
            pm.WriteU8(c.A2 + 0x05, (byte)0x00);
            pm.WriteU8(c.A2 + 0x04, (byte)0x00);
            c.V1 = pm.ReadU32(c.A2 + 0x04);
            c.A0 = pm.ReadU32(c.A2 + 0x04);
            c.A1 = pm.ReadU32(c.A2 + 0x04);
            c.V0 = 0xc0;
            pm.WriteU16(c.A2 + 0x26, (ushort)c.V0);
            c.V0 = 0x100;
            pm.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x14, (ushort)c.V0);
            c.V0 = 0xf0;
            pm.WriteU16(c.A2 + 0x2e, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x22, (ushort)c.V0);
            c.V0 = 0xd0;
            pm.WriteU16(c.A2 + 0x32, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x20, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x08, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x16, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x0a, (ushort)0x00);
            pm.WriteU32(c.A2 + 0x10, c.V1);
            pm.WriteU32(c.A2 + 0x1c, c.A0);
            pm.WriteU32(c.A2 + 0x28, c.A1);
            c.At = 0x80070000;
            // Stores 0xD0 in the halfword at 0x800733FC, advances the state and continues into the
            // step below, which writes the same value again on each later call.
            pm.WriteU16(c.At + 0x33fc, (ushort)c.V0);
            c.V0 = pm.ReadU16(c.S0 + 0x2c);
            c.V0 = c.V0 + 0x01;
            pm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            L_801AB2EC:
            c.V0 = 0xd0;
            c.At = 0x80070000;
            pm.WriteU16(c.At + 0x33fc, (ushort)c.V0);
            c.A2 = pm.ReadU32(c.S0 + 0x7c);
            c.V0 = pm.ReadU8(c.A2 + 0x04);
            // Adding 0xF8 subtracts 8 modulo 256, and the result is 0xF9 or more only when the
            // byte was 1 to 7. From 0xF7 it takes 30 calls to reach 7 and ends on the 31st.
            c.V0 = c.V0 + 0xf8;
            pm.WriteU8(c.A2 + 0x04, (byte)c.V0);
            c.V1 = pm.ReadU8(c.A2 + 0x04);
            c.V0 = (uint)(c.V1 < 0xf9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.V1;
                goto L_ApplyColor;
            }
            c.V0 = c.V1;
            c.V0 = 0x08;
            // When the decrease runs out, the first node's byte is cleared and its 0x32 set to 8,
            // the second node's 0x32 is cleared, and the state is set to 5 rather than advanced by
            // one.
            pm.WriteU8(c.A2 + 0x04, (byte)0x00);
            pm.WriteU16(c.A2 + 0x32, (ushort)c.V0);
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            c.V0 = 0x05;
            pm.WriteU16(c.A2 + 0x32, (ushort)0x00);
            pm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            goto L_Return;
            L_801AB344:
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x33fc;
            c.V0 = 0xd0;
            pm.WriteU16(c.V1 + 0x00, (ushort)c.V0);
            c.A2 = pm.ReadU32(c.S0 + 0x7c);
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            c.V0 = pm.ReadU8(c.A2 + 0x04);
            // Same 8-per-call decrease on the second node's byte; from 0 it goes 0xF8, 0xF0 and so
            // on, and only a prior value of 1 to 7 takes the branch below.
            c.V0 = c.V0 + 0xf8;
            pm.WriteU8(c.A2 + 0x04, (byte)c.V0);
            c.V0 = pm.ReadU8(c.A2 + 0x04);
            c.V0 = (uint)(c.V0 < 0xf9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 0x08;
            }
            else
            {
                c.V0 = 0x08;
                // On wrap the byte is cleared, 0x32 is set to 8, the halfword at 0x80097408 is
                // copied into 0x800733FC, and the state goes back to 1.
                pm.WriteU8(c.A2 + 0x04, (byte)0x00);
                pm.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                c.V0 = 0x80090000;
                c.V0 = pm.ReadU16(c.V0 + 0x7408);
                pm.WriteU16(c.V1 + 0x00, (ushort)c.V0);
                c.V0 = 1;
                pm.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
            }
            // Reads the byte again so that the zero written on wrap, not the wrapped value, is
            // what the shared tail copies.
            c.V0 = pm.ReadU8(c.A2 + 0x04);
            L_ApplyColor:
            pm.WriteU8(c.A2 + 0x06, (byte)c.V0);
            pm.WriteU8(c.A2 + 0x05, (byte)c.V0);
            c.V0 = pm.ReadU32(c.A2 + 0x04);
            c.V1 = pm.ReadU32(c.A2 + 0x04);
            c.A0 = pm.ReadU32(c.A2 + 0x04);
            pm.WriteU32(c.A2 + 0x10, c.V0);
            pm.WriteU32(c.A2 + 0x1c, c.V1);
            pm.WriteU32(c.A2 + 0x28, c.A0);
            goto L_Return;
            L_801AB3D4:
            c.A2 = pm.ReadU32(c.S0 + 0x7c);
            // Each node first gets 0xFF bytes and the same fixed halfwords at 0x0A, 0x16, 0x22,
            // 0x26, 0x2E and 0x32; the head is reloaded after the loop because the walk leaves A2
            // at zero.
            if (c.A2 != 0)
            {
                c.A3 = 0xf0;
                c.T1 = 0xb0;
                c.T0 = 0x55;
                c.A1 = 0xff;
                do {
                    Interrupts.Poll(c , m);
                    pm.WriteU8(c.A2 + 0x06, (byte)c.A1);
                    pm.WriteU8(c.A2 + 0x05, (byte)c.A1);
                    pm.WriteU8(c.A2 + 0x04, (byte)c.A1);
                    c.V0 = pm.ReadU32(c.A2 + 0x04);
                    c.V1 = pm.ReadU32(c.A2 + 0x04);
                    c.A0 = pm.ReadU32(c.A2 + 0x04);
                    pm.WriteU16(c.A2 + 0x16, (ushort)0x00);
                    pm.WriteU16(c.A2 + 0x0a, (ushort)0x00);
                    pm.WriteU16(c.A2 + 0x2e, (ushort)c.A3);
                    pm.WriteU16(c.A2 + 0x22, (ushort)c.A3);
                    pm.WriteU16(c.A2 + 0x26, (ushort)c.T1);
                    pm.WriteU16(c.A2 + 0x32, (ushort)c.T0);
                    pm.WriteU32(c.A2 + 0x10, c.V0);
                    pm.WriteU32(c.A2 + 0x1c, c.V1);
                    pm.WriteU32(c.A2 + 0x28, c.A0);
                    c.A2 = pm.ReadU32(c.A2 + 0x00);
                } while (c.A2 != 0);
                c.A2 = pm.ReadU32(c.S0 + 0x7c);
            }
            pm.WriteU16(c.A2 + 0x20, (ushort)0x00);
            pm.WriteU16(c.A2 + 0x08, (ushort)0x00);
            // The second and fourth nodes get opposite pairs: the second has 0xFF at offsets 4 to
            // 6 and zero at 0x10 to 0x12, the fourth the reverse, and each copies those two words
            // into 0x1C and 0x28. This reads links through four nodes.
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            c.A0 = 0xff;
            pm.WriteU8(c.A2 + 0x06, (byte)c.A0);
            pm.WriteU8(c.A2 + 0x05, (byte)c.A0);
            pm.WriteU8(c.A2 + 0x04, (byte)c.A0);
            c.V0 = pm.ReadU32(c.A2 + 0x04);
            pm.WriteU8(c.A2 + 0x12, (byte)0x00);
            pm.WriteU8(c.A2 + 0x11, (byte)0x00);
            pm.WriteU8(c.A2 + 0x10, (byte)0x00);
            c.V1 = pm.ReadU32(c.A2 + 0x10);
            pm.WriteU32(c.A2 + 0x1c, c.V0);
            pm.WriteU32(c.A2 + 0x28, c.V1);
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            c.V0 = 0x100;
            pm.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x14, (ushort)c.V0);
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            pm.WriteU8(c.A2 + 0x06, (byte)0x00);
            pm.WriteU8(c.A2 + 0x05, (byte)0x00);
            pm.WriteU8(c.A2 + 0x04, (byte)0x00);
            c.V0 = pm.ReadU32(c.A2 + 0x04);
            pm.WriteU8(c.A2 + 0x12, (byte)c.A0);
            pm.WriteU8(c.A2 + 0x11, (byte)c.A0);
            pm.WriteU8(c.A2 + 0x10, (byte)c.A0);
            c.V1 = pm.ReadU32(c.A2 + 0x10);
            pm.WriteU32(c.A2 + 0x1c, c.V0);
            pm.WriteU32(c.A2 + 0x28, c.V1);
            c.A0 = 0x80070000;
            // Both edges at 0x80 and 0x84 start from the same sign-extended halfword at
            // 0x800733DA, the countdown restarts at 32, and the state advances into the handler
            // below.
            c.A0 = (uint)(short)pm.ReadU16(c.A0 + 0x33da);
            c.V1 = pm.ReadU16(c.S0 + 0x2c);
            c.V0 = 0x20;
            pm.WriteU16(c.S0 + 0x88, (ushort)c.V0);
            c.V1 = c.V1 + 0x01;
            pm.WriteU32(c.S0 + 0x84, c.A0);
            pm.WriteU32(c.S0 + 0x80, c.A0);
            pm.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
            L_801AB4E4:
            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 0x88);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 0x01;
                pm.WriteU16(c.S0 + 0x88, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 == 0)
                {
                    c.V0 = 0x80090000;
                    c.V0 = pm.ReadU16(c.V0 + 0x7408);
                    c.At = 0x80070000;
                    pm.WriteU16(c.At + 0x33fc, (ushort)c.V0);
                }
            }
            c.A0 = pm.ReadU32(c.S0 + 0x80);
            c.A1 = pm.ReadU32(c.S0 + 0x84);
            c.A2 = pm.ReadU32(c.S0 + 0x7c);
            // Each call moves the left edge 4 lower and the right edge 4 higher; the nodes get the
            // left edge, left plus 64, the right edge and right minus 64 in their coordinate
            // halfwords.
            c.A0 = c.A0 - 0x04;
            c.A1 = c.A1 + 0x04;
            c.V0 = c.A0;
            pm.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x14, (ushort)c.V0);
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            c.V1 = (uint)((uint)c.A0 + (uint)0x40);
            pm.WriteU16(c.A2 + 0x20, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x08, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x2c, (ushort)c.V1);
            pm.WriteU16(c.A2 + 0x14, (ushort)c.V1);
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            c.V0 = c.A1;
            pm.WriteU16(c.A2 + 0x20, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x08, (ushort)c.V0);
            c.A2 = pm.ReadU32(c.A2 + 0x00);
            c.V1 = (uint)((uint)c.A1 - (uint)0x40);
            pm.WriteU16(c.A2 + 0x2c, (ushort)c.V0);
            pm.WriteU16(c.A2 + 0x14, (ushort)c.V0);
            // Ends only when the left edge is below -64 and the right edge is 321 or more,
            // compared as signed values; otherwise the new edges are saved. Starting both at 128,
            // the 49th call gives -68 and 324 and ends it.
            c.V0 = (uint)((int)c.A0 < -64 ? 1 : 0);
            pm.WriteU16(c.A2 + 0x20, (ushort)c.V1);
            if (c.V0 == 0)
            {
                pm.WriteU16(c.A2 + 0x08, (ushort)c.V1);
                goto L_SaveEdges;
            }
            pm.WriteU16(c.A2 + 0x08, (ushort)c.V1);
            c.V0 = (uint)((int)c.A1 < 321 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L_SaveEdges;
            }
            // Before ending, every node's 0x32 halfword is set to 8, then
            // PreventEntityFromRespawning_st0 and DestroyEntity_st0 each receive the entity in A0.
            c.A2 = pm.ReadU32(c.S0 + 0x7c);
            if (c.A2 == 0)
            {
                c.V0 = 0x08;
            }
            else
            {
                c.V0 = 0x08;
                do {
                    Interrupts.Poll(c , m);
                    pm.WriteU16(c.A2 + 0x32, (ushort)c.V0);
                    c.A2 = pm.ReadU32(c.A2 + 0x00);
                } while (c.A2 != 0);
            }
            c.A0 = c.S0;
            c.RA = 0x801ab5b8;
            PreventEntityFromRespawning_st0(c, m);
            L_801AB5B8:
            c.A0 = c.S0;
            c.RA = 0x801ab5c0;
            DestroyEntity_st0(c, m);
            goto L_Return;
            L_SaveEdges:
            pm.WriteU32(c.S0 + 0x80, c.A0);
            pm.WriteU32(c.S0 + 0x84, c.A1);
        }
        L_Return:
        c.RA = pm.ReadU32(c.SP + 28);
        c.S0 = pm.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }
}
