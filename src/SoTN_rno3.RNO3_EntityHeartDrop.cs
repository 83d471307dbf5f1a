/*
 * Four entity routines that work on entity records in memory reached through PSMemory, taking the
 * entity in A0 and returning results in V0 of the CpuContext. They call other routines either
 * directly or through Dispatcher.Call, always loading RA with the return address first. Each
 * routine lowers SP to reserve a frame, saves RA and any saved registers it uses there, and
 * reloads them before returning, so each save offset must match its reload offset. The halfword at
 * +0x2C works as a step value that decides what a call does, and fields such as +0x30, +0x64,
 * +0x80 and +0x86 carry data from one call to the next. The message box drives a linked list of
 * nodes reached through a 52-byte table entry, the collider check returns a bit mask, and the last
 * routine follows a parent entity and periodically allocates a child.
 */
using System.Runtime.CompilerServices;
using Recompiled;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        // Heart drop: skips drops that were already collected and marks them once picked up.
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityHeartDrop(CpuContext c, IMemory m)
        {
            // Every read and write goes through ps, while callees still receive the untyped m.
            var ps = (PSMemory)m;
            // A2 keeps the entity for the whole routine because A0 is reused to pass arguments and
            // to hold intermediate values.
            c.SP -= 0x18u;
            c.A2 = c.A0;
            ps.WriteU32(c.SP + 0x10u, c.RA);

            // Step 0 runs setup, steps 1 to 4 wait for the byte at +0x48, and step 5 or higher
            // skips both.
            c.V0 = ps.ReadU16((c.A2 + 0x2Cu));
            if (c.V0 == 0u)
            {
                // The flag index is +0x30 plus 408 and is kept at +0xB4 for the later steps. For
                // example, +0x30 = 5 gives index 413.
                c.V0 = ps.ReadU16((c.A2 + 0x30u)); c.A0 = c.V0 + 408u; c.V0 = c.A0;
                ps.WriteU16((c.A2 + 0xB4u), (ushort)(c.V0 & 0xFFFFu));
                // The index addresses a bit array at 0x80040000 - 16660, byte index >> 3 and bit
                // index & 7. Index 413 is byte 51, bit 5.
                c.V0 = c.V0 & 65535u; c.V0 = c.V0 >> 3; c.At = 0x80040000u; c.At += c.V0; c.V0 = ps.ReadU8((c.At - 16660u));
                c.V1 = c.A0 & 7u; c.V0 = (uint)((int)c.V0 >> ((int)c.V1 & 31)); c.V0 = c.V0 & 1u;
                // A0 is returned to the raw +0x30 value, which the table lookup below uses.
                c.A0 = c.A0 - 408u;
                // When the bit is already set, the entity is passed to 0x801B72C8 and the routine
                // returns at once, so the +0xB8 call at the end does not run.
                if (c.V0 != 0u)
                {
                    c.A0 = c.A2;
                    c.RA = 0x801BAAC4u; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B72C8u);
                    c.RA = ps.ReadU32((c.SP + 0x10u));
                    c.SP += 0x18u;
                    return;
                }

                // Halfword table at 0x80180000 + 3856, indexed by the raw +0x30 value, two bytes
                // per entry.
                c.V0 = c.A0 & 65535u; c.V0 = c.V0 << 1; c.At = 0x80180000u; c.At += c.V0; c.A0 = ps.ReadU16((c.At + 3856u)); c.V0 = (uint)(c.A0 < 128u ? 1 : 0);
                // Entries below 128 select the first address stored at +0xB8. Larger entries
                // select the second address and are reduced by 128, so 130 becomes 2.
                if (c.V0 != 0u)
                {
                    c.V0 = 0x801C0000u; c.V0 = c.V0 - 29464u; ps.WriteU32((c.A2 + 0xB8u), c.V0);
                }
                else
                {
                    c.V0 = 0x801C0000u; c.V0 = c.V0 - 26884u; ps.WriteU32((c.A2 + 0xB8u), c.V0); c.A0 = c.A0 - 128u;
                }

                // Adding 0x8000 sets the top bit of the 16-bit value written back to +0x30.
                c.V0 = 32768u; c.V0 = c.A0 + c.V0; ps.WriteU16((c.A2 + 0x30u), (ushort)(c.V0 & 0xFFFFu));
            }
            else
            {
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                // +0xB4 is loaded before the branch so the same flag index from setup is available
                // to the marking path.
                c.A0 = ps.ReadU16((c.A2 + 0xB4u));
                if (c.V0 != 0u)
                {
                    c.V0 = ps.ReadU8((c.A2 + 0x48u));
                    c.A1 = c.A0 >> 3;
                    // While +0x48 is zero nothing changes, and the entity stays in its current
                    // step.
                    if (c.V0 != 0u)
                    {
                        c.A0 = c.A0 & 7u;
                        c.V0 = 1u;
                        // Sets the same bit that setup tests, so a later setup pass with this
                        // index takes the early return.
                        c.At = 0x80040000u; c.At += c.A1; c.V1 = ps.ReadU8((c.At - 16660u));
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.V0 = 5u;
                        c.At = 0x80040000u; c.At += c.A1; ps.WriteU8((c.At - 16660u), (byte)(c.V1 & 0xFFu));
                        // Step 5 stops this branch from running again.
                        ps.WriteU16((c.A2 + 0x2Cu), (ushort)(c.V0 & 0xFFFFu));
                    }
                }
            }

            // Calls the address that setup stored at +0xB8, with the entity in A0. This call runs
            // on every path except the early return.
            c.V0 = ps.ReadU32((c.A2 + 0xB8u)); c.A0 = c.A2; c.RA = 0x801BAB7Cu; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.RA = ps.ReadU32((c.SP + 0x10u));
            c.SP += 0x18u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityMessageBox(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // The frame holds S0 to S3 and RA at 0x38 to 0x48. SP+0x10 to 0x18 hold stack
            // arguments for LoadTPage, SP+0x20 holds four halfwords for ClearImage, and SP+0x28
            // holds a halfword passed by address to RNO3_BlitChar.
            c.SP -= 0x50u;
            ps.WriteU32(c.SP + 0x38u, c.S0);
            c.S0 = c.A0;

            ps.WriteU32(c.SP + 0x48u, c.RA);
            ps.WriteU32(c.SP + 0x44u, c.S3);
            ps.WriteU32(c.SP + 0x40u, c.S2);
            ps.WriteU32(c.SP + 0x3Cu, c.S1);

            c.V1 = ps.ReadU16((c.S0 + 0x2Cu));
            // Only steps 0 to 4 read the table. The else branch does nothing else for higher
            // steps.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At += c.V0;
                // The word at 0x801B0074 + step * 4 is matched against the case labels below.
                c.V0 = ps.ReadU32((c.At + 0x74u));
                uint target = c.V0;

                switch (target)
                {
                    case 0x801BABD4u:
                    {
                        c.A0 = 0x80180000u; c.A0 += 2264u;
                        // InitializeEntity receives the address 0x80180000 + 2264 in A0.
                        c.RA = 0x801BABE4u; RNO3_InitializeEntity(c, m);

                        c.V1 = 65536u;
                        c.V0 = ps.ReadU32((c.S0 + 0x34u));
                        c.A0 = ps.ReadU16((c.S0 + 0x30u));
                        // ORing in 0x10000 and then XORing with 0x8000000 sets one bit and flips
                        // another in the word at +0x34.
                        c.V0 = c.V0 | c.V1;
                        c.V1 = 134217728u;
                        c.V0 = c.V0 ^ c.V1;
                        ps.WriteU32((c.S0 + 0x34u), c.V0);
                        // A zero +0x30 defaults to 96. The last case uses +0x30 as its count
                        // limit.
                        if (c.A0 == 0u)
                        {
                            c.V0 = 96u;
                            ps.WriteU16((c.S0 + 0x30u), (ushort)(c.V0 & 0xFFFFu));
                        }

                        c.A0 = 4u;
                        c.V0 = 0x80040000u; c.V0 = ps.ReadU32((c.V0 - 14408u));
                        c.A1 = 3u;
                        // Calls the address held at 0x80040000 - 14408 with A0 = 4 and A1 = 3. The
                        // low 16 bits of the result are sign-extended to give an index.
                        c.RA = 0x801BAC24u; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        // A result of -1 sets +0x2C to 0 and skips all of the setup below.
                        if (c.A0 == c.V0)
                        {
                            c.V0 = c.A0 << 1;
                            ps.WriteU16((c.S0 + 0x2Cu), (ushort)0u);
                            break;
                        }

                        // The shifts and adds compute index * 52, as (3i << 2) + i = 13i, then <<
                        // 2. Index 2 gives an entry at 0x80080000 + 28652 + 104.
                        c.V0 = c.A0 << 1;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000u; c.V1 += 28652u;
                        c.A1 = c.V0 + c.V1;
                        c.V0 = ps.ReadU32((c.S0 + 0x34u));
                        c.V1 = 8388608u;
                        // The index is stored at +0x64 so later cases can find the same entry
                        // again.
                        ps.WriteU32((c.S0 + 0x64u), c.A0);
                        c.V0 = c.V0 | c.V1;
                        ps.WriteU32((c.S0 + 0x34u), c.V0);
                        // This walk starts at the entry itself and follows the word at +0x00 of
                        // each node until it reads 0, writing 8 to +0x32 of every node.
                        if (c.A1 != 0u)
                        {
                            c.V0 = 8u;
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                ps.WriteU16((c.A1 + 0x32u), (ushort)(c.V0 & 0xFFFFu));
                                c.A1 = ps.ReadU32((c.A1 + 0x00u));
                            } while (c.A1 != 0u);
                        }

                        // The first two bytes at the text pointer in +0x7C become W (+0x80) and H
                        // (+0x82). The pointer is then advanced by 2, so later cases read only
                        // what follows.
                        c.A0 = ps.ReadU32((c.S0 + 0x7Cu));
                        c.V0 = ps.ReadU8((c.A0 + 0x00u));
                        ps.WriteU16((c.S0 + 0x80u), (ushort)(c.V0 & 0xFFFFu));  // W
                        c.V0 = ps.ReadU32((c.S0 + 0x7Cu));
                        c.V1 = ps.ReadU8((c.A0 + 0x01u));
                        c.V0 = c.V0 + 2u;
                        ps.WriteU32((c.S0 + 0x7Cu), c.V0);
                        ps.WriteU16((c.S0 + 0x82u), (ushort)(c.V1 & 0xFFFFu));  // H
                        break;
                    }

                    case 0x801BACB8u:
                    {
                        // Four halfwords at SP+0x20 hold 0, 384, 64 and H. Their address goes in
                        // A0, with A1 to A3 set to zero.
                        c.A0 = c.SP + 0x20u;
                        c.A1 = 0u;
                        c.A2 = 0u;
                        c.V0 = 384u;
                        ps.WriteU16((c.SP + 0x22u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = 64u;
                        ps.WriteU16((c.SP + 0x20u), (ushort)0u);
                        ps.WriteU16((c.SP + 0x24u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = ps.ReadU16((c.S0 + 0x82u));
                        c.A3 = 0u;
                        ps.WriteU16((c.SP + 0x26u), (ushort)(c.V0 & 0xFFFFu)); c.RA = 0x801BACE8u; SoTN_main.ClearImage(c, m);

                        c.V1 = ps.ReadU32((c.S0 + 0x64u));
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        // The same index * 52 entry is rebuilt from +0x64.
                        c.V1 = 0x80080000u; c.V1 += 28652u; c.A1 = c.V0 + c.V1;
                        c.A2 = 0u;
                        if (c.A1 != 0u)
                        {
                            c.A0 = 128u;
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                // A2 counts nodes. Node 0 gets the first layout, and every other
                                // node gets the four-corner layout.
                                if (c.A2 == 0u)
                                {
                                    // Node 0 is placed at X - W/2 and Y - H/2. With X = 128 and W
                                    // = 100, its +0x08 is 78.
                                    c.V0 = 6u;
                                    ps.WriteU8((c.A1 + 0x07u), (byte)(c.V0 & 0xFFu));
                                    c.V0 = 16u;
                                    ps.WriteU16((c.A1 + 0x1Au), (ushort)(c.V0 & 0xFFFFu));
                                    c.V0 = ps.ReadU16((c.S0 + 0x80u));  // W
                                    c.V1 = ps.ReadU16((c.S0 + 0x02u));  // X
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 - c.V0;
                                    ps.WriteU16((c.A1 + 0x08u), (ushort)(c.V1 & 0xFFFFu));
                                    c.V0 = ps.ReadU16((c.S0 + 0x82u));  // H
                                    c.V1 = ps.ReadU16((c.S0 + 0x06u));  // Y
                                    ps.WriteU8((c.A1 + 0x0Cu), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x0Du), (byte)(c.A0 & 0xFFu));
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 - c.V0;
                                    ps.WriteU16((c.A1 + 0x0Au), (ushort)(c.V1 & 0xFFFFu));
                                    c.V0 = ps.ReadU8((c.S0 + 0x80u));
                                    // Only the low bytes of W and H fit into +0x18 and +0x19.
                                    ps.WriteU8((c.A1 + 0x18u), (byte)(c.V0 & 0xFFu));  // W
                                    c.V1 = ps.ReadU8((c.S0 + 0x82u));  // H
                                    c.V0 = 417u;
                                    ps.WriteU16((c.A1 + 0x0Eu), (ushort)(c.V0 & 0xFFFFu));  // UV
                                    c.V0 = 509u;
                                    ps.WriteU16((c.A1 + 0x26u), (ushort)(c.V0 & 0xFFFFu));
                                    c.V0 = 8u;
                                    ps.WriteU16((c.A1 + 0x32u), (ushort)(c.V0 & 0xFFFFu));
                                    ps.WriteU8((c.A1 + 0x19u), (byte)(c.V1 & 0xFFu));
                                }
                                else
                                {
                                    // For the other nodes, the left edge X - W/2 - 4 goes to +0x20
                                    // and +0x08, and the right edge X + W/2 + 4 goes to +0x2C and
                                    // +0x14. With X = 128 and W = 100, these are 74 and 182.
                                    c.V0 = 3u;
                                    ps.WriteU8((c.A1 + 0x07u), (byte)(c.V0 & 0xFFu));
                                    c.V1 = ps.ReadU16((c.S0 + 0x80u));
                                    c.V0 = ps.ReadU16((c.S0 + 0x02u));
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 - 4u;
                                    ps.WriteU16((c.A1 + 0x20u), (ushort)(c.V0 & 0xFFFFu));
                                    ps.WriteU16((c.A1 + 0x08u), (ushort)(c.V0 & 0xFFFFu));
                                    c.V1 = ps.ReadU16((c.S0 + 0x80u));
                                    c.V0 = ps.ReadU16((c.S0 + 0x02u));
                                    // All twelve bytes are cleared first, and then one group of
                                    // four is set to 128 below.
                                    ps.WriteU8((c.A1 + 0x28u), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x1Cu), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x10u), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x04u), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x29u), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x1Du), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x11u), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x05u), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x2Au), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x1Eu), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x12u), (byte)0u);
                                    ps.WriteU8((c.A1 + 0x06u), (byte)0u);
                                    c.V1 = c.V1 >> 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 + 4u;
                                    ps.WriteU16((c.A1 + 0x2Cu), (ushort)(c.V0 & 0xFFFFu));
                                    ps.WriteU16((c.A1 + 0x14u), (ushort)(c.V0 & 0xFFFFu));
                                    c.V0 = 1u;
                                    // Node 1 gets the top edge Y - H/2 - 4 and bytes at +0x2A,
                                    // +0x1E, +0x12 and +0x06. All later nodes get the bottom edge
                                    // Y + H/2 + 4 and bytes at +0x29, +0x1D, +0x11 and +0x05.
                                    if (c.A2 == c.V0)
                                    {
                                        c.V1 = ps.ReadU16((c.S0 + 0x82u));
                                        c.V0 = ps.ReadU16((c.S0 + 0x06u));
                                        ps.WriteU8((c.A1 + 0x2Au), (byte)(c.A0 & 0xFFu));
                                        ps.WriteU8((c.A1 + 0x1Eu), (byte)(c.A0 & 0xFFu));
                                        ps.WriteU8((c.A1 + 0x12u), (byte)(c.A0 & 0xFFu));
                                        ps.WriteU8((c.A1 + 0x06u), (byte)(c.A0 & 0xFFu));
                                        c.V1 = c.V1 >> 1;
                                        c.V0 = c.V0 - c.V1;
                                        c.V0 = c.V0 - 4u;
                                    }
                                    else
                                    {
                                        c.V1 = ps.ReadU16((c.S0 + 0x82u));
                                        c.V0 = ps.ReadU16((c.S0 + 0x06u));
                                        ps.WriteU8((c.A1 + 0x29u), (byte)(c.A0 & 0xFFu));
                                        ps.WriteU8((c.A1 + 0x1Du), (byte)(c.A0 & 0xFFu));
                                        ps.WriteU8((c.A1 + 0x11u), (byte)(c.A0 & 0xFFu));
                                        ps.WriteU8((c.A1 + 0x05u), (byte)(c.A0 & 0xFFu));
                                        c.V1 = c.V1 >> 1;
                                        c.V0 = c.V0 + c.V1;
                                        c.V0 = c.V0 + 4u;
                                    }

                                    // The chosen edge is written to all four of +0x2E, +0x22,
                                    // +0x16 and +0x0A.
                                    ps.WriteU16((c.A1 + 0x2Eu), (ushort)(c.V0 & 0xFFFFu));
                                    ps.WriteU16((c.A1 + 0x22u), (ushort)(c.V0 & 0xFFFFu));
                                    ps.WriteU16((c.A1 + 0x16u), (ushort)(c.V0 & 0xFFFFu));
                                    ps.WriteU16((c.A1 + 0x0Au), (ushort)(c.V0 & 0xFFFFu));
                                    c.V0 = 508u;
                                    ps.WriteU16((c.A1 + 0x26u), (ushort)(c.V0 & 0xFFFFu));
                                    c.V0 = 17u;
                                    ps.WriteU16((c.A1 + 0x32u), (ushort)(c.V0 & 0xFFFFu));
                                }

                                c.A1 = ps.ReadU32((c.A1 + 0x00u));
                                if (c.A1 == 0u) break;
                                c.A2 = c.A2 + 1u;
                            }
                            c.A2 = c.A2 + 1u;
                        }

                        // After the nodes are laid out, the step advances.
                        c.V0 = ps.ReadU16((c.S0 + 0x2Cu));
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0 & 0xFFFFu));
                        break;
                    }

                    case 0x801BAE94u:
                    {
                        c.V0 = ps.ReadU16((c.S0 + 0x80u));
                        c.V1 = ps.ReadU16((c.S0 + 0x82u));
                        c.V0 = c.V0 >> 1;
                        // The buffer size is (W >> 1) * H bytes, a signed product split into LO
                        // and HI. W = 64 and H = 16 give 512 bytes.
                        long area = (long)(int)c.V0 * (long)(int)c.V1;
                        c.LO = (uint)area;
                        c.HI = (uint)(area >> 32);
                        // S2 keeps the buffer start at 0x80080000 - 4124, and S1 moves through it.
                        c.S2 = 0x80080000u; c.S2 -= 4124u;
                        c.S1 = c.S2;
                        c.A0 = ps.ReadU32((c.S0 + 0x7Cu));
                        c.A2 = 0u;
                        c.V0 = c.LO;
                        ps.WriteU16((c.SP + 0x28u), (ushort)0u);
                        // A size of zero or less skips the clear entirely.
                        if ((int)c.V0 > 0)
                        {
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                ps.WriteU8((c.S1 + 0x00u), (byte)0u);
                                c.V0 = ps.ReadU16((c.S0 + 0x80u));
                                c.V1 = ps.ReadU16((c.S0 + 0x82u));
                                c.V0 = c.V0 >> 1;
                                // The size is recomputed from +0x80 and +0x82 on every pass. The
                                // loop stops once A2 reaches it.
                                long rowArea = (long)(int)c.V0 * (long)(int)c.V1;
                                c.LO = (uint)rowArea;
                                c.HI = (uint)(rowArea >> 32);
                                c.A2 = c.A2 + 1u;
                                c.V0 = c.LO;
                                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                                if (c.V0 == 0u) break;
                                c.S1 = c.S1 + 1u;
                            }
                            c.S1 = c.S1 + 1u;
                            // S1 is set back to the buffer start and becomes the draw cursor.
                            c.S1 = c.S2;
                        }

                        c.S3 = 1u;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // A zero byte ends the text. A1 is set to 0 just before that check, so
                            // the LoadTPage call below receives 0 in A1.
                            c.V0 = ps.ReadU8((c.A0 + 0x00u));
                            c.A1 = 0u;
                            if (c.V0 == 0u) break;

                            c.A1 = c.SP + 0x28u;
                            // A byte of 1 is a line break. It resets the halfword at SP+0x28 and
                            // moves the cursor to buffer + W * 8, which is offset 512 when W = 64.
                            if (c.V0 == c.S3)
                            {
                                c.V0 = ps.ReadU16((c.S0 + 0x80u));
                                c.A0 = c.A0 + 1u;
                                ps.WriteU16((c.SP + 0x28u), (ushort)0u);
                                c.V0 = c.V0 << 3;
                                c.S1 = c.S2 + c.V0;
                                continue;
                            }

                            // RNO3_BlitChar receives the text pointer in A0, SP+0x28 in A1, the
                            // cursor in A2 and W >> 1 in A3. Its V0 becomes the next text pointer.
                            c.A3 = ps.ReadU16((c.S0 + 0x80u));
                            c.A2 = c.S1;
                            c.A3 = c.A3 >> 1;
                            c.RA = 0x801BAF34u; RNO3_BlitChar(c, m);
                            c.A0 = c.V0;
                        }

                        // A0 holds the buffer, A2 and A3 are zero, and the stack words hold 384, W
                        // and H.
                        c.A0 = c.S2; c.V0 = 384u;
                        ps.WriteU32((c.SP + 0x10u), c.V0);
                        c.V0 = ps.ReadU16((c.S0 + 0x80u));
                        c.A2 = 0u;
                        ps.WriteU32((c.SP + 0x14u), c.V0);
                        c.V0 = ps.ReadU16((c.S0 + 0x82u));
                        c.A3 = 0u;
                        ps.WriteU32((c.SP + 0x18u), c.V0); c.RA = 0x801BAF64u; SoTN_main.LoadTPage(c, m);

                        c.V0 = ps.ReadU16((c.S0 + 0x2Cu));
                        // +0x86 is cleared because the next case uses it as a frame counter.
                        ps.WriteU16((c.S0 + 0x86u), (ushort)0u);
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0 & 0xFFFFu));
                        break;
                    }

                    case 0x801BAF6Cu:
                    {
                        // +0x86 counts calls in this case. The walk starts at the node whose
                        // address is stored in the entry, not at the entry itself.
                        c.V0 = ps.ReadU16((c.S0 + 0x86u));
                        c.V1 = ps.ReadU32((c.S0 + 0x64u));
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16((c.S0 + 0x86u), (ushort)(c.V0 & 0xFFFFu));
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.At = 0x80080000u; c.At += c.V0; c.A1 = ps.ReadU32((c.At + 28652u));
                        c.A2 = 0u;
                        if (c.A1 != 0u)
                        {
                            while (true)
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                if (c.A2 == 0u)
                                {
                                    // The vertical offset is (H + 8) * count / 8, using a signed
                                    // divide that rounds toward zero. With H = 16 and count = 3,
                                    // the offset is 9.
                                    c.V0 = ps.ReadU16((c.S0 + 0x82u));
                                    c.V1 = ps.ReadU16((c.S0 + 0x86u));
                                    c.V0 = c.V0 + 8u;
                                    long growth = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)growth;
                                    c.HI = (uint)(growth >> 32);
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0) c.V0 = c.V0 + 7u;
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    // The offset is added to +0x0A, which this branch never
                                    // writes, so each call measures from the same base rather than
                                    // adding up.
                                    c.V1 = ps.ReadU16((c.A1 + 0x0Au));
                                    c.A0 = ps.ReadU8((c.A1 + 0x12u));
                                    c.V1 = c.V1 + c.V0;
                                    // Each call lowers the byte by 16, and only the low 8 bits are
                                    // stored. Eight calls take 128 to 0.
                                    c.A0 = c.A0 - 16u;
                                    ps.WriteU16((c.A1 + 0x2Eu), (ushort)(c.V1 & 0xFFFFu));
                                    ps.WriteU16((c.A1 + 0x22u), (ushort)(c.V1 & 0xFFFFu));
                                    ps.WriteU8((c.A1 + 0x12u), (byte)(c.A0 & 0xFFu));
                                    ps.WriteU8((c.A1 + 0x06u), (byte)(c.A0 & 0xFFu));
                                }
                                else
                                {
                                    c.V0 = ps.ReadU16((c.S0 + 0x82u));
                                    c.V1 = ps.ReadU16((c.S0 + 0x86u));
                                    c.V0 = c.V0 + 8u;
                                    long growth = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)growth;
                                    c.HI = (uint)(growth >> 32);
                                    c.V0 = c.LO;
                                    if ((int)c.V0 < 0) c.V0 = c.V0 + 7u;
                                    c.V0 = (uint)((int)c.V0 >> 3);
                                    // The other nodes move the opposite way, subtracting the
                                    // offset from +0x22 into +0x16 and +0x0A.
                                    c.V1 = ps.ReadU16((c.A1 + 0x22u));
                                    c.A0 = ps.ReadU8((c.A1 + 0x29u));
                                    c.V1 = c.V1 - c.V0;
                                    c.A0 = c.A0 - 16u;
                                    ps.WriteU16((c.A1 + 0x16u), (ushort)(c.V1 & 0xFFFFu));
                                    ps.WriteU16((c.A1 + 0x0Au), (ushort)(c.V1 & 0xFFFFu));
                                    ps.WriteU8((c.A1 + 0x29u), (byte)(c.A0 & 0xFFu));
                                    ps.WriteU8((c.A1 + 0x1Du), (byte)(c.A0 & 0xFFu));
                                }

                                c.A1 = ps.ReadU32((c.A1 + 0x00u));
                                if (c.A1 == 0u) break;
                                c.A2 = c.A2 + 1u;
                            }
                            c.A2 = c.A2 + 1u;
                        }

                        c.V1 = ps.ReadU16((c.S0 + 0x86u));
                        c.V0 = 8u;
                        // After eight calls the offset reaches H + 8. The counter is then reset
                        // and the step advances.
                        if (c.V1 == c.V0)
                        {
                            c.V0 = ps.ReadU16((c.S0 + 0x2Cu));
                            ps.WriteU16((c.S0 + 0x86u), (ushort)0u);
                            c.V0 = c.V0 + 1u;
                            ps.WriteU16((c.S0 + 0x2Cu), (ushort)(c.V0 & 0xFFFFu));
                        }
                        break;
                    }

                    case 0x801BB070u:
                    {
                        c.V1 = ps.ReadU32((c.S0 + 0x64u));
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        // Entry + 28702 - 28652 is +0x32 of the entry, which the earlier cases set
                        // to 8 or 17. It is cleared here.
                        c.At = 0x80080000u; c.At += c.V0; ps.WriteU16((c.At + 28702u), (ushort)0u);
                        c.V0 = ps.ReadU16((c.S0 + 0x86u));
                        c.V0 = c.V0 + 1u;
                        ps.WriteU16((c.S0 + 0x86u), (ushort)(c.V0 & 0xFFFFu));

                        c.V1 = ps.ReadU16((c.S0 + 0x86u));
                        c.V0 = ps.ReadU16((c.S0 + 0x30u));
                        // The entity is handed to 0x801B72C8 once the counter passes +0x30. With
                        // the default of 96, that happens on the 97th call.
                        c.V0 = (uint)(c.V0 < c.V1 ? 1u : 0u);
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801BB0C8u; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B72C8u);
                        }
                        break;
                    }

                    default:
                        // Any other table value is run through Dispatcher.Call, and the routine
                        // returns straight after.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            else
            {
                c.V0 = c.V1 << 2;
            }

            c.RA = ps.ReadU32((c.SP + 0x48u));
            c.S3 = ps.ReadU32((c.SP + 0x44u));
            c.S2 = ps.ReadU32((c.SP + 0x40u));
            c.S1 = ps.ReadU32((c.SP + 0x3Cu));
            c.S0 = ps.ReadU32((c.SP + 0x38u));
            c.SP += 0x50u;
            return;
        }

        // Check map collider offsets of X and Y for ent collisions
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_CheckColliderOffsets(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            // S1 builds the result mask and S2 keeps the flip flag from A1. SP+0x10 receives
            // output from each probe call.
            c.SP -= 0x58u;
            ps.WriteU32(c.SP + 0x48u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 0x4Cu, c.S1);
            c.S1 = 0u;
            ps.WriteU32(c.SP + 0x50u, c.S2);
            c.S2 = c.A1;
            c.V0 = 255u;
            ps.WriteU32(c.SP + 0x54u, c.RA);

            // The list holds pairs of halfwords and ends with a halfword of 0x00FF. Because of the
            // sign extension, 0xFFFF becomes 0xFFFFFFFF, which does not match 255 and does not end
            // the list.
            c.V1 = (uint)(short)ps.ReadU16((c.S0 + 0x00u));
            c.A0 = ps.ReadU16((c.S0 + 0x00u));
            while (c.V1 != c.V0)
            {
                c.V0 = c.S2 & 255u;
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // The mask shifts before each new bit, so the first pair ends up in the highest
                // bit. Probe results 1, 0, 1 give 5.
                c.S1 = c.S1 << 1;
                // A nonzero low byte of A1 adds the X offset to the halfword at +0x02 of the
                // object pointed to from 0x80070000 - 15432. A zero byte subtracts it. With a base
                // of 100 and an offset of 8, the result is 108 or 92.
                if (c.V0 != 0u)
                {
                    c.V0 = 0x80070000u; c.V0 = ps.ReadU32((c.V0 - 15432u));
                    c.V0 = ps.ReadU16((c.V0 + 0x02u));
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 + c.A0;
                }
                else
                {
                    c.V0 = 0x80070000u; c.V0 = ps.ReadU32((c.V0 - 15432u));
                    c.V1 = ps.ReadU16((c.S0 + 0x00u));
                    c.V0 = ps.ReadU16((c.V0 + 0x02u));
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 - c.V1;
                }

                // The sum is cut to 16 bits and sign-extended before it is passed as X.
                c.A0 = c.V0; c.A0 = c.A0 << 16; c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 0x80070000u; c.V0 = ps.ReadU32((c.V0 - 15432u));
                c.A2 = c.SP + 0x10u;
                c.A1 = ps.ReadU16((c.V0 + 0x06u));
                c.V0 = ps.ReadU16((c.S0 + 0x00u));
                c.A3 = 0u;
                // Y is the object's +0x06 plus the second halfword of the pair, sign-extended the
                // same way.
                c.A1 = c.A1 + c.V0; c.A1 = c.A1 << 16;
                c.V0 = 0x80040000u; c.V0 = ps.ReadU32((c.V0 - 14404u)); c.A1 = (uint)((int)c.A1 >> 16);
                // Calls the address stored at 0x80040000 - 14404 with X in A0, Y in A1, the stack
                // buffer in A2 and 0 in A3.
                c.RA = 0x801BB18Cu; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ps.ReadU32((c.SP + 0x10u));
                // Bit 0 of the first word the call left in the buffer decides this pair's bit.
                c.V0 = c.V0 & 1u;
                c.S0 = c.S0 + 2u;
                if (c.V0 != 0u) c.S1 = c.S1 | 1u;

                c.V0 = 255u;
                c.V1 = (uint)(short)ps.ReadU16((c.S0 + 0x00u));
                c.A0 = ps.ReadU16((c.S0 + 0x00u));
            }

            // Only the low 8 bits are returned, so with more than eight pairs the earliest results
            // drop out.
            c.V0 = c.S1 & 255u;
            c.RA = ps.ReadU32((c.SP + 0x54u));
            c.S2 = ps.ReadU32((c.SP + 0x50u));
            c.S1 = ps.ReadU32((c.SP + 0x4Cu));
            c.S0 = ps.ReadU32((c.SP + 0x48u));
            c.SP += 0x58u;
            return;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityUnkId13(CpuContext c, IMemory m)
        {
            var ps = (PSMemory)m;
            c.SP -= 0x20u;
            ps.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 0x18u, c.RA);
            ps.WriteU32(c.SP + 0x14u, c.S1);
            // Step 0 runs setup and then continues as step 1. Any step other than 0 or 1 returns
            // immediately.
            c.V1 = ps.ReadU16((c.S0 + 0x2Cu));
            c.V0 = 1u;
            if (c.V1 == 0u)
            {
                c.A0 = 0x80180000u; c.A0 += 2312u;
                // InitializeEntity receives 0x80180000 + 2312. After it, the halfword at +0x26 of
                // the entity pointed to by +0x80 is saved in +0x8C for the check at the end.
                c.RA = 0x801BB21Cu; RNO3_InitializeEntity(c, m);

                c.V0 = ps.ReadU32((c.S0 + 0x80u));
                c.V0 = ps.ReadU16((c.V0 + 0x26u));
                ps.WriteU16((c.S0 + 0x8Cu), (ushort)(c.V0 & 0xFFFFu));
            }
            else if (c.V1 != c.V0)
            {
                c.RA = ps.ReadU32((c.SP + 0x18u));
                c.S1 = ps.ReadU32((c.SP + 0x14u));
                c.S0 = ps.ReadU32((c.SP + 0x10u));
                c.SP += 0x20u;
                return;
            }

            // The byte at +0x7C counts calls. When its old value is 5 or more, a child is spawned
            // and the count restarts at 0, which gives one spawn every sixth call.
            c.V0 = ps.ReadU8((c.S0 + 0x7Cu));
            c.V1 = c.V0 + 1u;
            c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
            ps.WriteU8((c.S0 + 0x7Cu), (byte)(c.V1 & 0xFFu));
            if (c.V0 == 0u)
            {
                c.A0 = 0x80080000u; c.A0 -= 10152u; c.A1 = c.A0 + 6016u;
                // AllocEntity is given the range 0x80080000 - 10152 to that address + 6016. A
                // return of 0 means no child was allocated.
                c.RA = 0x801BB258u; RNO3_AllocEntity(c, m);

                c.S1 = c.V0;
                c.A0 = 2u;
                if (c.S1 != 0u)
                {
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    // Calls 0x801B659C with A0 = 2, A1 = this entity and A2 = the new child.
                    c.RA = 0x801BB270u; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B659Cu);

                    // The child gets 2 at +0x26, the address 0x801C0000 - 27300 at +0x28, and a
                    // copy of this entity's +0x30.
                    c.V0 = 2u; ps.WriteU16((c.S1 + 0x26u), (ushort)(c.V0 & 0xFFFFu));
                    c.V0 = 0x801C0000u; c.V0 -= 27300u; ps.WriteU32((c.S1 + 0x28u), c.V0);
                    c.V0 = ps.ReadU16((c.S0 + 0x30u)); ps.WriteU16((c.S1 + 0x30u), (ushort)(c.V0 & 0xFFFFu));
                }

                // The counter is reset even when allocation failed.
                ps.WriteU8((c.S0 + 0x7Cu), (byte)0u);
            }

            c.V0 = ps.ReadU32((c.S0 + 0x80u));
            c.V1 = ps.ReadU32((c.S0 + 0x80u));
            // The entity copies its +0x02 and +0x06 from the parent at +0x80 on every call it
            // runs.
            c.V0 = ps.ReadU16((c.V0 + 0x02u)); ps.WriteU16((c.S0 + 0x02u), (ushort)(c.V0 & 0xFFFFu));
            c.V0 = ps.ReadU16((c.V1 + 0x06u));
            c.V1 = ps.ReadU32((c.S0 + 0x80u));
            ps.WriteU16((c.S0 + 0x06u), (ushort)(c.V0 & 0xFFFFu));
            c.V1 = ps.ReadU16((c.V1 + 0x26u));
            c.V0 = ps.ReadU16((c.S0 + 0x8Cu));
            // When the parent's +0x26 differs from the value saved at setup, this entity is passed
            // to 0x801B72C8.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 0x801BB2D0u; ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801B72C8u);
            }

            c.RA = ps.ReadU32((c.SP + 0x18u));
            c.S1 = ps.ReadU32((c.SP + 0x14u));
            c.S0 = ps.ReadU32((c.SP + 0x10u));
            c.SP += 0x20u;
            return;
        }
    }
}
