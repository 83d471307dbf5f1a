using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_are
    {
        /// <summary>
        /// Runs one step of a phased effect on the record whose pointer is stored at 0x8006C3B8
        /// (0x80070000 - 0x3C48). The u16 at +0x2E selects the phase, and each phase advances it by
        /// one when its own condition is met. V0 returns 1 when the effect ends or a node request
        /// fails, and 0 otherwise. The shapes are a singly linked list of nodes, where the first
        /// word of each node links to the next and 0 ends the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801D1DAC_are(ZalriVel.Runtime.Context.CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            bool finished = false;

            c.V0 = 0x80070000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
            // The 0xC0-byte frame holds the saved registers at +0x98..+0xBC and the scratch
            // matrices and vectors below them. The restore at the end reads back the same offsets.
            c.SP = c.SP - 0xC0u;
            mem.WriteU32(c.SP + 0xBCu, c.RA);
            mem.WriteU32(c.SP + 0xB8u, c.FP);
            mem.WriteU32(c.SP + 0xB4u, c.S7);
            mem.WriteU32(c.SP + 0xB0u, c.S6);
            mem.WriteU32(c.SP + 0xACu, c.S5);
            mem.WriteU32(c.SP + 0xA8u, c.S4);
            mem.WriteU32(c.SP + 0xA4u, c.S3);
            mem.WriteU32(c.SP + 0xA0u, c.S2);
            mem.WriteU32(c.SP + 0x9Cu, c.S1);
            mem.WriteU32(c.SP + 0x98u, c.S0);
            c.V1 = mem.ReadU16(c.V0 + 0x2Eu);
            c.V0 = (uint)(c.V1 < 0x9u ? 1 : 0);

            // Phases 9 and above skip the switch. Only the ring section below runs, and only while
            // +0x8D is nonzero.
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000u;
                c.At = c.At + c.V0;
                // The handler address comes from a table at 0x801B5678 indexed by phase * 4.
                c.V0 = mem.ReadU32(c.At + 0x5678u);
                switch (c.V0)
                {
                    case 0x801CB028u:
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.A0 = 0x4u;
                        mem.WriteU8(c.V0 + 0x8Du, (byte)0);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                        c.A1 = 0xEu;
                        c.RA = 0x801CB04Cu;
                        Dispatcher.Call(c, m, c.V0);
                        // The call's result is sign-extended from 16 bits, so 0xFFFF compares
                        // equal to -1. That value means no node index came back: the effect ends
                        // at once with V0 = 1 and nothing is written to the record.
                        c.V0 = c.V0 << 16;
                        c.A1 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        if (c.A1 == c.V0)
                        {
                            c.V0 = c.A1 << 1;
                            c.V0 = 0x1u;
                            finished = true;
                            break;
                        }
                        // This computes A1 * 52 as ((A1 * 3) * 4 + A1) * 4, so node index 2 gives
                        // 104 (0x68). The node address is 0x80086FEC plus that value.
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.A0 = 0x80080000u;
                        c.A0 = c.A0 + 0x6FECu;
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.S3 = c.V0 + c.A0;
                        c.V0 = mem.ReadU32(c.V1 + 0x34u);
                        mem.WriteU32(c.V1 + 0x64u, c.A1);
                        c.A1 = mem.ReadU16(c.V1 + 0x14u);
                        c.A0 = 0x800000u;
                        mem.WriteU32(c.V1 + 0x7Cu, c.S3);
                        // Bit 0x800000 is set in +0x34 on both branches.
                        c.V0 = c.V0 | c.A0;
                        if (c.A1 == 0u)
                        {
                            mem.WriteU32(c.V1 + 0x34u, c.V0);
                            c.V0 = 0xD8u;
                            mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                            c.V0 = 0xFFu;
                            mem.WriteU8(c.S3 + 0x18u, (byte)c.V0);
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                            c.V0 = mem.ReadU16(c.V0 + 0x2u);
                            c.V0 = c.V0 - 0xDu;
                        }
                        else
                        {
                            mem.WriteU32(c.V1 + 0x34u, c.V0);
                            c.V0 = 0xFFu;
                            mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                            c.V0 = 0xD8u;
                            mem.WriteU8(c.S3 + 0x18u, (byte)c.V0);
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                            c.V0 = mem.ReadU16(c.V0 + 0x2u);
                            c.V0 = c.V0 - 0x1Au;
                        }
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.V0);
                        // Reading back after the 16-bit store makes the +0x28 below work on the
                        // wrapped value. For example, X = 5 with the -0x1A branch stores 0xFFEB,
                        // and adding 0x28 then stores 0x13.
                        c.V0 = mem.ReadU16(c.S3 + 0x8u);
                        c.S2 = c.S3;
                        mem.WriteU8(c.S3 + 0x6u, (byte)0);
                        mem.WriteU8(c.S3 + 0x5u, (byte)0);
                        mem.WriteU8(c.S3 + 0x4u, (byte)0);
                        // Reading the word after writing three bytes copies those bytes, together
                        // with whatever byte is at +0x7, into the three other vertex slots.
                        c.V1 = mem.ReadU32(c.S3 + 0x4u);
                        c.A0 = mem.ReadU32(c.S3 + 0x4u);
                        c.A1 = mem.ReadU32(c.S3 + 0x4u);
                        c.A3 = 0x37u;
                        mem.WriteU16(c.S3 + 0x32u, (ushort)c.A3);
                        c.V0 = c.V0 + 0x28u;
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.V0);
                        mem.WriteU32(c.S3 + 0x10u, c.V1);
                        mem.WriteU32(c.S3 + 0x1Cu, c.A0);
                        mem.WriteU32(c.S3 + 0x28u, c.A1);
                        // The second and third nodes copy the first node's +0xC/+0x18 values and
                        // its X positions, so all three start in the same place.
                        c.S3 = mem.ReadU32(c.S3);
                        c.V0 = mem.ReadU8(c.S2 + 0xCu);
                        mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                        mem.WriteU8(c.S3 + 0x18u, (byte)c.V0);
                        c.A2 = mem.ReadU16(c.S2 + 0x8u);
                        c.A0 = 0x20u;
                        mem.WriteU8(c.S3 + 0x6u, (byte)c.A0);
                        mem.WriteU8(c.S3 + 0x5u, (byte)c.A0);
                        mem.WriteU8(c.S3 + 0x4u, (byte)c.A0);
                        c.V0 = mem.ReadU32(c.S3 + 0x4u);
                        c.V1 = 0x80u;
                        mem.WriteU8(c.S3 + 0x12u, (byte)c.V1);
                        mem.WriteU8(c.S3 + 0x11u, (byte)c.V1);
                        mem.WriteU8(c.S3 + 0x10u, (byte)c.V1);
                        c.A1 = mem.ReadU32(c.S3 + 0x10u);
                        mem.WriteU16(c.S3 + 0x32u, (ushort)c.A3);
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.A2);
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.A2);
                        mem.WriteU32(c.S3 + 0x1Cu, c.V0);
                        mem.WriteU32(c.S3 + 0x28u, c.A1);
                        c.S3 = mem.ReadU32(c.S3);
                        c.V0 = mem.ReadU8(c.S2 + 0x18u);
                        mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                        mem.WriteU8(c.S3 + 0x18u, (byte)c.V0);
                        c.A1 = mem.ReadU16(c.S2 + 0x14u);
                        c.S4 = 0u;
                        mem.WriteU8(c.S3 + 0x6u, (byte)c.V1);
                        mem.WriteU8(c.S3 + 0x5u, (byte)c.V1);
                        mem.WriteU8(c.S3 + 0x4u, (byte)c.V1);
                        c.V0 = mem.ReadU32(c.S3 + 0x4u);
                        c.T1 = 0x15u;
                        mem.WriteU8(c.S3 + 0x12u, (byte)c.A0);
                        mem.WriteU8(c.S3 + 0x11u, (byte)c.A0);
                        mem.WriteU8(c.S3 + 0x10u, (byte)c.A0);
                        c.V1 = mem.ReadU32(c.S3 + 0x10u);
                        c.T0 = 0x160u;
                        mem.WriteU32(c.S3 + 0x1Cu, c.V0);
                        mem.WriteU32(c.S3 + 0x28u, c.V1);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.A2 = 0x37u;
                        mem.WriteU16(c.S3 + 0x32u, (ushort)c.A3);
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.A1);
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.A1);
                        c.S3 = mem.ReadU32(c.V0 + 0x7Cu);
                        // Exactly three nodes are set up here, and each link is followed without a
                        // null check. +0x24 mirrors +0xC, +0x30 mirrors +0x18, +0x20 mirrors +0x8,
                        // and +0x2C mirrors +0x14.
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V1 = mem.ReadU8(c.S3 + 0x18u);
                            mem.WriteU8(c.S3 + 0x24u, (byte)c.V0);
                            c.V0 = mem.ReadU16(c.S3 + 0x8u);
                            mem.WriteU8(c.S3 + 0xDu, (byte)0);
                            mem.WriteU8(c.S3 + 0x19u, (byte)0);
                            mem.WriteU8(c.S3 + 0x25u, (byte)c.A2);
                            mem.WriteU8(c.S3 + 0x31u, (byte)c.A2);
                            mem.WriteU8(c.S3 + 0x30u, (byte)c.V1);
                            c.V1 = mem.ReadU16(c.S3 + 0x14u);
                            c.A0 = 0x80070000u;
                            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                            mem.WriteU16(c.S3 + 0x1Au, (ushort)c.T1);
                            mem.WriteU16(c.S3 + 0xEu, (ushort)c.T0);
                            mem.WriteU16(c.S3 + 0x20u, (ushort)c.V0);
                            mem.WriteU16(c.S3 + 0x2Cu, (ushort)c.V1);
                            c.V0 = mem.ReadU16(c.A0 + 0x6u);
                            c.V1 = c.V0 - 0x10u;
                            c.V0 = c.V0 + 0x28u;
                            // The node spans from the record's +0x6 - 0x10 to +0x6 + 0x28
                            // vertically.
                            mem.WriteU16(c.S3 + 0xAu, (ushort)c.V1);
                            mem.WriteU16(c.S3 + 0x16u, (ushort)c.V1);
                            mem.WriteU16(c.S3 + 0x22u, (ushort)c.V0);
                            mem.WriteU16(c.S3 + 0x2Eu, (ushort)c.V0);
                            c.V0 = mem.ReadU16(c.A0 + 0x24u);
                            c.S4 = c.S4 + 1u;
                            c.V0 = c.V0 + 1u;
                            mem.WriteU16(c.S3 + 0x26u, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S4 < 0x3 ? 1 : 0);
                            c.S3 = mem.ReadU32(c.S3);
                        } while (c.V0 != 0u);
                        // +0x90 holds the node after the first three, or 0 when the list ends
                        // there. The ring section walks from this node.
                        if (c.S3 == 0u)
                        {
                            mem.WriteU32(c.A0 + 0x90u, c.S3);
                        }
                        else
                        {
                            mem.WriteU32(c.A0 + 0x90u, c.S3);
                            c.T4 = 0x14u;
                            c.T3 = 0x21Au;
                            c.T2 = 0xE2u;
                            c.T1 = 0xECu;
                            c.A3 = 0xD0u;
                            c.T0 = 0x40u;
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                mem.WriteU8(c.S3 + 0xCu, (byte)c.T2);
                                c.V0 = mem.ReadU8(c.S3 + 0xCu);
                                mem.WriteU8(c.S3 + 0x18u, (byte)c.T1);
                                c.V1 = mem.ReadU8(c.S3 + 0x18u);
                                mem.WriteU8(c.S3 + 0x6u, (byte)c.T0);
                                mem.WriteU8(c.S3 + 0x5u, (byte)c.T0);
                                mem.WriteU8(c.S3 + 0x4u, (byte)c.T0);
                                c.A0 = mem.ReadU32(c.S3 + 0x4u);
                                c.A1 = mem.ReadU32(c.S3 + 0x4u);
                                c.A2 = mem.ReadU32(c.S3 + 0x4u);
                                mem.WriteU8(c.S3 + 0xDu, (byte)c.A3);
                                mem.WriteU8(c.S3 + 0x19u, (byte)c.A3);
                                mem.WriteU8(c.S3 + 0x25u, (byte)c.A3);
                                mem.WriteU8(c.S3 + 0x31u, (byte)c.A3);
                                mem.WriteU8(c.S3 + 0x24u, (byte)c.V0);
                                mem.WriteU8(c.S3 + 0x30u, (byte)c.V1);
                                mem.WriteU32(c.S3 + 0x10u, c.A0);
                                mem.WriteU32(c.S3 + 0x1Cu, c.A1);
                                mem.WriteU32(c.S3 + 0x28u, c.A2);
                                c.V0 = 0x80070000u;
                                c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                                mem.WriteU16(c.S3 + 0x1Au, (ushort)c.T4);
                                mem.WriteU16(c.S3 + 0xEu, (ushort)c.T3);
                                c.V1 = mem.ReadU16(c.V0 + 0x24u);
                                c.V0 = 0x37u;
                                mem.WriteU16(c.S3 + 0x32u, (ushort)c.V0);
                                // These remaining nodes use +0x24 + 2, while the first three use
                                // +0x24 + 1.
                                c.V1 = c.V1 + 0x2u;
                                mem.WriteU16(c.S3 + 0x26u, (ushort)c.V1);
                                c.S3 = mem.ReadU32(c.S3);
                            } while (c.S3 != 0u);
                        }
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = 0x20u;
                        // These are the ring's start values. +0x86 starts at 0x20, +0x88 and +0x8A
                        // start at 0, and +0x8C is cleared for the counted phases that follow.
                        mem.WriteU8(c.V1 + 0x86u, (byte)c.V0);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        mem.WriteU8(c.V0 + 0x8Cu, (byte)0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        mem.WriteU16(c.V0 + 0x8Au, (ushort)0);
                        mem.WriteU16(c.V0 + 0x88u, (ushort)0);
                        c.V0 = mem.ReadU8(c.V1 + 0x19u);
                        c.V0 = c.V0 | 0x8u;
                        mem.WriteU8(c.V1 + 0x19u, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = 0x80u;
                        // +0x6C is the countdown that phase 0x801CB374 decrements by 2.
                        mem.WriteU8(c.V1 + 0x6Cu, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU16(c.V1 + 0x2Eu);
                        c.V0 = c.V0 + 0x1u;
                        mem.WriteU16(c.V1 + 0x2Eu, (ushort)c.V0);
                        break;

                    case 0x801CB374u:
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.S3 = mem.ReadU32(c.V0 + 0x7Cu);
                        c.V0 = mem.ReadU8(c.S3 + 0x4u);
                        c.V0 = c.V0 + 0x2u;
                        mem.WriteU8(c.S3 + 0x4u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 0x6u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 0x5u, (byte)c.V0);
                        c.V0 = mem.ReadU32(c.S3 + 0x4u);
                        c.V1 = mem.ReadU32(c.S3 + 0x4u);
                        c.A0 = mem.ReadU32(c.S3 + 0x4u);
                        mem.WriteU32(c.S3 + 0x10u, c.V0);
                        mem.WriteU32(c.S3 + 0x1Cu, c.V1);
                        mem.WriteU32(c.S3 + 0x28u, c.A0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU8(c.V1 + 0x6Cu);
                        // The byte at +0x6C starts at 0x80 and loses 2 per call, so it reaches 0
                        // after 64 calls. Over the same 64 calls, the node's +0x4 bytes rise from
                        // 0 to 0x80.
                        c.V0 = c.V0 + 0xFEu;
                        mem.WriteU8(c.V1 + 0x6Cu, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU8(c.V1 + 0x6Cu);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 0x6u;
                            break;
                        }
                        c.V0 = 0x6u;
                        // When +0x6C reaches 0, this clears +0x56, sets node +0x32 to 6, bumps
                        // +0x8D, plays sound 0x660 and advances the phase. All of these happen
                        // once.
                        mem.WriteU16(c.V1 + 0x56u, (ushort)0);
                        mem.WriteU16(c.S3 + 0x32u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.V1 + 0x8Du);
                        c.A0 = 0x660u;
                        c.V0 = c.V0 + 0x1u;
                        mem.WriteU8(c.V1 + 0x8Du, (byte)c.V0);
                        c.RA = 0x801CB40Cu;
                        PlaySfxPositional_are(c, m);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU16(c.V1 + 0x2Eu);
                        c.V0 = c.V0 + 0x1u;
                        mem.WriteU16(c.V1 + 0x2Eu, (ushort)c.V0);
                        break;

                    case 0x801CB41Cu:
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU16(c.V1 + 0x2Eu);
                        c.V0 = c.V0 + 0x1u;
                        mem.WriteU16(c.V1 + 0x2Eu, (ushort)c.V0);
                        break;

                    case 0x801CB42Cu:
                        c.V0 = 0x80040000u;
                        // Proceeds only when the low three bits of the counter at 0x8003C998 are
                        // zero, so one call in eight does work. The later phases use masks 3 and
                        // 1, which mean one in four and one in two.
                        c.V0 = mem.ReadU32(c.V0 - 0x3668u);
                        c.V0 = c.V0 & 0x7u;
                        if (c.V0 != 0u)
                            break;
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.V1 = mem.ReadU16(c.V0 + 0x14u);
                        c.S3 = mem.ReadU32(c.V0 + 0x7Cu);
                        if (c.V1 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V1 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V1 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 - 1u;
                        }
                        mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                        mem.WriteU8(c.S3 + 0x18u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.S3 + 0x18u);
                        c.A0 = mem.ReadU8(c.S3 + 0xCu);
                        c.V1 = mem.ReadU16(c.S3 + 0x8u);
                        mem.WriteU8(c.S3 + 0x30u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x14u);
                        mem.WriteU8(c.S3 + 0x24u, (byte)c.A0);
                        c.A0 = 0x80070000u;
                        c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                        c.V1 = c.V1 + 1u;
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.V1);
                        mem.WriteU16(c.S3 + 0x20u, (ushort)c.V1);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 0x14u);
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 - 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 + 1u;
                        }
                        mem.WriteU8(c.S3 + 0x18u, (byte)c.V0);
                        c.A0 = mem.ReadU8(c.S3 + 0x18u);
                        c.V0 = mem.ReadU16(c.S3 + 0x14u);
                        c.V1 = mem.ReadU16(c.S3 + 0xAu);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x22u);
                        c.V1 = c.V1 - 3u;
                        mem.WriteU8(c.S3 + 0x30u, (byte)c.A0);
                        mem.WriteU16(c.S3 + 0xAu, (ushort)c.V1);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 0x22u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.V1 + 0x14u);
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V0 = c.V0 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V0 = c.V0 - 1u;
                        }
                        mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                        c.A0 = mem.ReadU8(c.S3 + 0xCu);
                        c.V0 = mem.ReadU16(c.S3 + 0x8u);
                        c.V1 = mem.ReadU16(c.S3 + 0x16u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 0x20u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x2Eu);
                        c.V1 = c.V1 - 3u;
                        mem.WriteU8(c.S3 + 0x24u, (byte)c.A0);
                        mem.WriteU16(c.S3 + 0x16u, (ushort)c.V1);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 0x2Eu, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.V1 + 0x8Cu);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.V1 + 0x8Cu, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU8(c.V1 + 0x8Cu);
                        // The phases at 0x801CB42C, 0x801CB5B4, 0x801CB778 and 0x801CB884 never
                        // clear +0x8C. Each threshold (6, 0x15, 0x19, 0x41) therefore counts on
                        // from where the previous phase left the counter.
                        c.V0 = (uint)(c.V0 < 0x6u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(c.V1 + 0x2Eu);
                            c.V0 = c.V0 + 0x1u;
                            mem.WriteU16(c.V1 + 0x2Eu, (ushort)c.V0);
                        }
                        break;

                    case 0x801CB5B4u:
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3668u);
                        c.V0 = c.V0 & 0x3u;
                        if (c.V0 != 0u)
                            break;
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.V1 = mem.ReadU16(c.V0 + 0x14u);
                        c.S3 = mem.ReadU32(c.V0 + 0x7Cu);
                        if (c.V1 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V1 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V1 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 - 1u;
                        }
                        mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                        mem.WriteU8(c.S3 + 0x18u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.S3 + 0x18u);
                        c.A0 = mem.ReadU8(c.S3 + 0xCu);
                        c.V1 = mem.ReadU16(c.S3 + 0x8u);
                        mem.WriteU8(c.S3 + 0x30u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x14u);
                        mem.WriteU8(c.S3 + 0x24u, (byte)c.A0);
                        c.A0 = 0x80070000u;
                        c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                        c.V1 = c.V1 + 1u;
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.V1);
                        mem.WriteU16(c.S3 + 0x20u, (ushort)c.V1);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 0x14u);
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V1 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 - 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V1 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + 1u;
                        }
                        mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                        mem.WriteU8(c.S3 + 0x18u, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.S3 + 0x18u);
                        c.A0 = mem.ReadU8(c.S3 + 0xCu);
                        c.V1 = mem.ReadU16(c.S3 + 0x8u);
                        mem.WriteU8(c.S3 + 0x30u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x14u);
                        mem.WriteU8(c.S3 + 0x24u, (byte)c.A0);
                        c.A0 = 0x80070000u;
                        c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                        c.V1 = c.V1 + 1u;
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.V1);
                        mem.WriteU16(c.S3 + 0x20u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.A0 + 0x14u);
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0x18u);
                            c.V1 = mem.ReadU8(c.S3 + 0xCu);
                            c.V0 = c.V0 + 1u;
                            c.V1 = c.V1 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0x18u);
                            c.V1 = mem.ReadU8(c.S3 + 0xCu);
                            c.V0 = c.V0 - 1u;
                            c.V1 = c.V1 - 1u;
                        }
                        mem.WriteU8(c.S3 + 0x18u, (byte)c.V0);
                        mem.WriteU8(c.S3 + 0xCu, (byte)c.V1);
                        c.V0 = mem.ReadU8(c.S3 + 0xCu);
                        c.A0 = mem.ReadU8(c.S3 + 0x18u);
                        c.V1 = mem.ReadU16(c.S3 + 0x8u);
                        mem.WriteU8(c.S3 + 0x24u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x14u);
                        mem.WriteU8(c.S3 + 0x30u, (byte)c.A0);
                        c.A0 = 0x80070000u;
                        c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                        c.V1 = c.V1 - 1u;
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.V1);
                        mem.WriteU16(c.S3 + 0x20u, (ushort)c.V1);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.A0 + 0x8Cu);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.A0 + 0x8Cu, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU8(c.V1 + 0x8Cu);
                        c.V0 = (uint)(c.V0 < 0x15u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 0x2u;
                            break;
                        }
                        c.V0 = 0x2u;
                        // Setting +0x8D to 2 makes the ring section below add an extra 8 to +0x88
                        // on each call.
                        mem.WriteU8(c.V1 + 0x8Du, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU16(c.V1 + 0x2Eu);
                        c.V0 = c.V0 + 0x1u;
                        mem.WriteU16(c.V1 + 0x2Eu, (ushort)c.V0);
                        break;

                    case 0x801CB778u:
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3668u);
                        c.V0 = c.V0 & 0x1u;
                        if (c.V0 != 0u)
                            break;
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.S3 = mem.ReadU32(c.V0 + 0x7Cu);
                        c.V0 = mem.ReadU16(c.V0 + 0x14u);
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V0 = c.V0 - 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            c.V0 = c.V0 + 1u;
                        }
                        mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S3 + 0xCu);
                        mem.WriteU8(c.S3 + 0x24u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x8u);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 0x20u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.V1 + 0x14u);
                        c.S3 = mem.ReadU32(c.S3);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 + 1u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0x18u);
                            c.V0 = c.V0 - 1u;
                        }
                        mem.WriteU8(c.S3 + 0x18u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S3 + 0x18u);
                        mem.WriteU8(c.S3 + 0x30u, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x14u);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = c.V0 - 1u;
                        mem.WriteU16(c.S3 + 0x14u, (ushort)c.V0);
                        mem.WriteU16(c.S3 + 0x2Cu, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.V1 + 0x8Cu);
                        c.V0 = c.V0 + 1u;
                        mem.WriteU8(c.V1 + 0x8Cu, (byte)c.V0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU8(c.V1 + 0x8Cu);
                        c.V0 = (uint)(c.V0 < 0x19u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU16(c.V1 + 0x2Eu);
                            c.V0 = c.V0 + 0x1u;
                            mem.WriteU16(c.V1 + 0x2Eu, (ushort)c.V0);
                        }
                        break;

                    case 0x801CB884u:
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.S3 = mem.ReadU32(c.V0 + 0x7Cu);
                        if (c.S3 != 0u)
                        {
                            do
                            {
                                ZalriVel.Runtime.Interrupts.Poll(c, m);
                                c.V0 = mem.ReadU8(c.S3 + 0x1Fu);
                                c.V1 = 0x80040000u;
                                c.V1 = mem.ReadU32(c.V1 - 0x3668u);
                                if (c.V0 != 0u)
                                {
                                    // A zero divisor goes to Bios.Break instead of dividing. Spark
                                    // nodes get +0x1F = 1..8 when they are set up, so for them the
                                    // divisor is never zero.
                                    c.LO = c.V1 / c.V0;
                                    c.HI = c.V1 % c.V0;
                                }
                                if (c.V0 == 0u)
                                {
                                    Bios.Break(c, m);
                                }
                                c.V0 = c.HI;
                                // The node's +0xA drops by one only when the counter is a multiple
                                // of +0x1F. A node with +0x1F = 3 moves on every third count.
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S3 + 0xAu);
                                    c.V0 = c.V0 - 0x1u;
                                    mem.WriteU16(c.S3 + 0xAu, (ushort)c.V0);
                                }
                                c.V0 = mem.ReadU8(c.S3 + 0x4u);
                                c.V1 = mem.ReadU8(c.S3 + 0x6u);
                                // Adding 0xFE to a byte subtracts 2 mod 256. Each of the three
                                // bytes at +0x4..+0x6 loses 2 per call.
                                c.V0 = c.V0 + 0xFEu;
                                mem.WriteU8(c.S3 + 0x4u, (byte)c.V0);
                                c.V0 = mem.ReadU8(c.S3 + 0x5u);
                                c.V1 = c.V1 + 0xFEu;
                                mem.WriteU8(c.S3 + 0x6u, (byte)c.V1);
                                c.V0 = c.V0 + 0xFEu;
                                mem.WriteU8(c.S3 + 0x5u, (byte)c.V0);
                                c.S3 = mem.ReadU32(c.S3);
                            } while (c.S3 != 0u);
                            c.V0 = 0x80070000u;
                            c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        }
                        // The check uses the value before the increment, so the phase ends on the
                        // call that sees 0x41 or more. This is the only way this phase finishes,
                        // and it returns V0 = 1.
                        c.V1 = mem.ReadU8(c.V0 + 0x8Cu);
                        c.A0 = c.V1 + 1u;
                        c.V1 = (uint)(c.V1 < 0x41u ? 1 : 0);
                        if (c.V1 != 0u)
                        {
                            mem.WriteU8(c.V0 + 0x8Cu, (byte)c.A0);
                            break;
                        }
                        mem.WriteU8(c.V0 + 0x8Cu, (byte)c.A0);
                        c.V0 = 0x1u;
                        finished = true;
                        break;

                    case 0x801CB940u:
                        break;

                    // Any table entry not listed here is called directly. The method then returns
                    // at once, with no further work on the record.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }

            if (!finished)
            {
                c.A1 = 0x80070000u;
                c.A1 = mem.ReadU32(c.A1 - 0x3C48u);
                c.V0 = mem.ReadU8(c.A1 + 0x8Du);
                // The ring section runs only while +0x8D is nonzero. Clearing it at the end of
                // this section stops all later ring updates.
                if (c.V0 == 0u)
                {
                    c.S4 = 0u;
                }
                else
                {
                    c.S4 = 0u;
                    c.S3 = mem.ReadU32(c.A1 + 0x90u);
                    c.S5 = c.SP + 0x38u;
                    c.FP = c.SP + 0x80u;
                    c.S7 = c.SP + 0x84u;
                    c.S2 = c.S3;
                    do
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x88u);
                        // While the signed +0x88 is below 0x5C, each node's +0x25 and its mirror
                        // at +0x31 grow by one per call.
                        c.V0 = (uint)((int)c.V0 < 0x5C ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 0xAAAA0000u;
                        }
                        else
                        {
                            c.V0 = 0xAAAA0000u;
                            c.V0 = mem.ReadU8(c.S3 + 0x25u);
                            c.V0 = c.V0 + 1u;
                            mem.WriteU8(c.S3 + 0x25u, (byte)c.V0);
                            mem.WriteU8(c.S3 + 0x31u, (byte)c.V0);
                            c.V0 = 0xAAAA0000u;
                        }
                        c.A0 = 0x80040000u;
                        c.A0 = mem.ReadU32(c.A0 - 0x3668u);
                        c.V0 = c.V0 | 0xAAABu;
                        // Multiplying by 0xAAAAAAAB and shifting the high word right by one gives
                        // A0 / 3 without a divide. For example, A0 = 9 gives HI = 6, then 3, and 3
                        // * 3 = 9, so it matches. A0 = 7 gives HI = 4, then 2, and 6 != 7. The
                        // branch below therefore runs only when the counter is a multiple of
                        // three.
                        ulong product = (ulong)c.A0 * (ulong)c.V0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V1 = c.HI;
                        c.V1 = c.V1 >> 1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        // On multiples of three, the bytes at +0xC and +0x18 swap. The swapped
                        // values are copied to +0x24 and +0x30 so those mirror copies stay equal
                        // to their sources.
                        if (c.A0 == c.V0)
                        {
                            c.V0 = mem.ReadU8(c.S3 + 0x18u);
                            c.V1 = mem.ReadU8(c.S3 + 0xCu);
                            mem.WriteU8(c.S3 + 0xCu, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S3 + 0xCu);
                            mem.WriteU8(c.S3 + 0x18u, (byte)c.V1);
                            c.V1 = mem.ReadU8(c.S3 + 0x18u);
                            mem.WriteU8(c.S3 + 0x24u, (byte)c.V0);
                            mem.WriteU8(c.S3 + 0x30u, (byte)c.V1);
                        }
                        // The projection uses screen distance 0x400, and TransMatrix below places
                        // the ring 0x400 units in front of it.
                        c.A0 = 0x400u;
                        c.RA = 0x801CB9F8u;
                        SoTN_main.SetGeomScreen(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x2620u;
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        c.A1 = c.S5;
                        mem.WriteU16(c.SP + 0x20u, (ushort)0);
                        c.V1 = mem.ReadU16(c.V0 + 0x8Au);
                        // Each node's Y angle is its index times 512 plus the shared angle at
                        // +0x8A. Over eight nodes the offsets span 0..3584, so together with the
                        // next step of 512 they cover the 4096-unit full turn used by libgte.
                        c.V0 = c.S4 << 9;
                        mem.WriteU16(c.SP + 0x24u, (ushort)0);
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU16(c.SP + 0x22u, (ushort)c.V0);
                        c.RA = 0x801CBA28u;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x22u);
                        c.A1 = c.S5;
                        c.RA = 0x801CBA34u;
                        SoTN_main.RotMatrixY(c, m);
                        c.A0 = c.S5;
                        c.RA = 0x801CBA3Cu;
                        SoTN_main.SetRotMatrix(c, m);
                        c.A0 = c.S5;
                        c.A1 = c.SP + 0x28u;
                        c.V0 = 0x400u;
                        mem.WriteU32(c.SP + 0x28u, 0u);
                        mem.WriteU32(c.SP + 0x2Cu, 0u);
                        mem.WriteU32(c.SP + 0x30u, c.V0);
                        c.RA = 0x801CBA58u;
                        SoTN_main.TransMatrix(c, m);
                        c.A0 = c.S5;
                        c.RA = 0x801CBA60u;
                        SoTN_main.SetTransMatrix(c, m);
                        c.A0 = 0x20u;
                        c.A1 = 0x20u;
                        c.A2 = 0x20u;
                        c.RA = 0x801CBA70u;
                        SoTN_main.SetBackColor(c, m);
                        // This RotMatrix call reuses the angle vector at SP+0x20 to build the
                        // light matrix at SP+0x58. Its 4th byte at SP+0x7B takes the node's +0x7
                        // byte.
                        c.A0 = c.SP + 0x20u;
                        c.V0 = 0x80u;
                        mem.WriteU8(c.SP + 0x78u, (byte)c.V0);
                        c.V0 = 0x60u;
                        c.S0 = c.SP + 0x58u;
                        mem.WriteU8(c.SP + 0x79u, (byte)c.V0);
                        mem.WriteU8(c.SP + 0x7Au, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S3 + 0x7u);
                        c.A1 = c.S0;
                        mem.WriteU8(c.SP + 0x7Bu, (byte)c.V0);
                        c.RA = 0x801CBA9Cu;
                        SoTN_main.RotMatrix(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x25F0u;
                        c.RA = 0x801CBAACu;
                        SoTN_main.SetColorMatrix(c, m);
                        c.A0 = c.S0;
                        c.RA = 0x801CBAB4u;
                        SoTN_main.SetLightMatrix(c, m);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU16(c.V1 + 0x14u);
                        if (c.V0 != 0u)
                        {
                            c.V0 = mem.ReadU16(c.V1 + 0x2u);
                            c.S6 = c.V0 - 0x5u;
                        }
                        else
                        {
                            c.V0 = mem.ReadU16(c.V1 + 0x2u);
                            c.S6 = c.V0 + 0x8u;
                        }
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        // SetGeomOffset gets both offsets sign-extended from 16 bits, so values
                        // above 0x7FFF become negative.
                        c.A0 = c.S6 << 16;
                        c.V0 = mem.ReadU16(c.V0 + 0x6u);
                        c.A0 = (uint)((int)c.A0 >> 16);
                        c.V0 = c.V0 + 0x29u;
                        c.A1 = c.V0 << 16;
                        c.A1 = (uint)((int)c.A1 >> 16);
                        // This is saved because SetGeomOffset and the later calls may overwrite A1
                        // and V0. The spark setup below reads it back.
                        mem.WriteU16(c.SP + 0x88u, (ushort)c.V0);
                        c.RA = 0x801CBB10u;
                        SoTN_main.SetGeomOffset(c, m);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        // These are two SVECTORs for RotTransPers: (0, 0, -r) at SP+0x10 and (0,
                        // -h, -r) at SP+0x18. Here r is +0x86 and h is +0x88, so a smaller r or a
                        // larger h reshapes the ring.
                        mem.WriteU16(c.SP + 0x10u, (ushort)0);
                        mem.WriteU16(c.SP + 0x12u, (ushort)0);
                        c.V0 = mem.ReadU8(c.V1 + 0x86u);
                        mem.WriteU16(c.SP + 0x18u, (ushort)0);
                        c.V0 = 0u - c.V0;
                        mem.WriteU16(c.SP + 0x14u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.V1 + 0x88u);
                        c.V0 = 0u - c.V0;
                        mem.WriteU16(c.SP + 0x1Au, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.V1 + 0x86u);
                        c.V0 = 0u - c.V0;
                        mem.WriteU16(c.SP + 0x1Cu, (ushort)c.V0);
                        // Each node's first edge (+0x8/+0xA, +0x20/+0x22, and colours +0x4 and
                        // +0x1C) is copied from the previous node's projected edge. On the first
                        // pass S2 equals S3, so the node copies its own values from the last call.
                        c.V0 = mem.ReadU16(c.S2 + 0x14u);
                        mem.WriteU16(c.S3 + 0x8u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 0x16u);
                        mem.WriteU16(c.S3 + 0xAu, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                        mem.WriteU16(c.S3 + 0x20u, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S2 + 0x2Eu);
                        mem.WriteU16(c.S3 + 0x22u, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 0x10u);
                        mem.WriteU8(c.S3 + 0x4u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 0x11u);
                        c.S4 = c.S4 + 1u;
                        mem.WriteU8(c.S3 + 0x5u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 0x12u);
                        c.A0 = c.SP + 0x10u;
                        mem.WriteU8(c.S3 + 0x6u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 0x28u);
                        c.A1 = c.S3 + 0x2Cu;
                        mem.WriteU8(c.S3 + 0x1Cu, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 0x29u);
                        c.A2 = c.FP;
                        mem.WriteU8(c.S3 + 0x1Du, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S2 + 0x2Au);
                        c.A3 = c.S7;
                        mem.WriteU8(c.S3 + 0x1Eu, (byte)c.V0);
                        c.RA = 0x801CBBCCu;
                        SoTN_main.RotTransPers(c, m);
                        c.A0 = c.SP + 0x18u;
                        c.A1 = c.S3 + 0x14u;
                        c.A2 = c.FP;
                        c.A3 = c.S7;
                        c.S0 = c.V0;
                        c.RA = 0x801CBBE4u;
                        SoTN_main.RotTransPers(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x2610u;
                        c.S2 = c.SP + 0x78u;
                        c.A1 = c.S2;
                        c.A2 = c.S3 + 0x28u;
                        // Adding the sign bit before the arithmetic shift makes the halving round
                        // toward zero for negative sums. For example, -5 gives (-5 + 1) >> 1 = -2,
                        // and 7 gives 3. The result is the average of the two RotTransPers
                        // returns.
                        c.S0 = c.S0 + c.V0;
                        c.S0 = c.S0 << 16;
                        c.S1 = (uint)((int)c.S0 >> 16);
                        c.S0 = c.S0 >> 31;
                        c.S1 = c.S1 + c.S0;
                        c.S1 = (uint)((int)c.S1 >> 1);
                        c.RA = 0x801CBC14u;
                        SoTN_main.NormalColorCol(c, m);
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 0x2618u;
                        c.A1 = c.S2;
                        c.A2 = c.S3 + 0x10u;
                        c.RA = 0x801CBC28u;
                        SoTN_main.NormalColorCol(c, m);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.S2 = c.S3;
                        c.V0 = mem.ReadU16(c.V1 + 0x24u);
                        // The node's +0x26 becomes the record's +0x24 minus (average - 0x101). For
                        // example, an average of 0x120 gives +0x24 - 0x1F.
                        c.S1 = c.S1 - 0x101u;
                        c.V0 = c.V0 - c.S1;
                        mem.WriteU16(c.S3 + 0x26u, (ushort)c.V0);
                        // The loop handles exactly eight nodes. The list after +0x90 must
                        // therefore hold at least eight, because the link is followed without a
                        // null check.
                        c.V0 = (uint)((int)c.S4 < 0x8 ? 1 : 0);
                        c.S3 = mem.ReadU32(c.S3);
                    } while (c.V0 != 0u);
                    // After the loop, the first node takes the last node's edge, which closes the
                    // ring. V1 still holds the record pointer loaded on the final pass, so that
                    // load must stay inside the loop.
                    c.S3 = mem.ReadU32(c.V1 + 0x90u);
                    c.V0 = mem.ReadU16(c.S2 + 0x14u);
                    mem.WriteU16(c.S3 + 0x8u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 0x16u);
                    mem.WriteU16(c.S3 + 0xAu, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 0x2Cu);
                    mem.WriteU16(c.S3 + 0x20u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S2 + 0x2Eu);
                    mem.WriteU16(c.S3 + 0x22u, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 0x10u);
                    mem.WriteU8(c.S3 + 0x4u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 0x11u);
                    mem.WriteU8(c.S3 + 0x5u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 0x12u);
                    mem.WriteU8(c.S3 + 0x6u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 0x28u);
                    mem.WriteU8(c.S3 + 0x1Cu, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 0x29u);
                    mem.WriteU8(c.S3 + 0x1Du, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S2 + 0x2Au);
                    mem.WriteU8(c.S3 + 0x1Eu, (byte)c.V0);
                    c.A0 = 0x80070000u;
                    c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                    c.V0 = mem.ReadU16(c.A0 + 0x8Au);
                    c.V1 = (uint)(short)mem.ReadU16(c.A0 + 0x88u);
                    c.V0 = c.V0 + 0x4u;
                    mem.WriteU16(c.A0 + 0x8Au, (ushort)c.V0);
                    c.V0 = c.V1;
                    // While +0x88 is below 0x68 it grows by 2 per call. After that, +0x86 shrinks
                    // by one on every fourth count. Reaching 0x19 advances the phase once: from
                    // the starting 0x20 that takes 7 decrements, or 28 counts.
                    c.V1 = (uint)((int)c.V1 < 0x68 ? 1 : 0);
                    if (c.V1 == 0u)
                    {
                        c.V0 = c.V0 + 0x2u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3668u);
                        c.V0 = c.V0 & 0x3u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU8(c.A0 + 0x86u);
                            c.V0 = c.V0 + 0xFFu;
                            mem.WriteU8(c.A0 + 0x86u, (byte)c.V0);
                            c.A0 = 0x80070000u;
                            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                            c.V1 = mem.ReadU8(c.A0 + 0x86u);
                            c.V0 = 0x19u;
                            if (c.V1 == c.V0)
                            {
                                c.V0 = mem.ReadU16(c.A0 + 0x2Eu);
                                c.V0 = c.V0 + 0x1u;
                                mem.WriteU16(c.A0 + 0x2Eu, (ushort)c.V0);
                                c.A0 = 0x80070000u;
                                c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                            }
                        }
                        else
                        {
                            c.A0 = 0x80070000u;
                            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                        }
                    }
                    else
                    {
                        c.V0 = c.V0 + 0x2u;
                        mem.WriteU16(c.A0 + 0x88u, (ushort)c.V0);
                        c.A0 = 0x80070000u;
                        c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                    }
                    c.V1 = mem.ReadU8(c.A0 + 0x8Du);
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.A0 + 0x88u);
                        c.V0 = c.V0 + 0x8u;
                        mem.WriteU16(c.A0 + 0x88u, (ushort)c.V0);
                    }
                    c.V1 = 0x80070000u;
                    c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                    c.V0 = mem.ReadU8(c.V1 + 0x86u);
                    // When +0x86 reaches 0, the ring is replaced. The index saved at +0x64 is
                    // passed to the routine stored at 0x8003C7B4, and a new group is requested
                    // with arguments 1 and 0x14.
                    if (c.V0 != 0u)
                    {
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.V0 = 0u;
                        c.A0 = mem.ReadU32(c.V1 + 0x64u);
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x384Cu);
                        c.RA = 0x801CBDB8u;
                        Dispatcher.Call(c, m, c.V0);
                        c.A0 = 0x1u;
                        c.V0 = 0x80040000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                        c.A1 = 0x14u;
                        c.RA = 0x801CBDD0u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A1 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        // On a -1 result the new group is skipped. The +0x8D and +0x8C clears and
                        // the phase step below still happen.
                        if (c.A1 == c.V0)
                        {
                            c.V0 = c.A1 << 1;
                        }
                        else
                        {
                            c.V0 = c.A1 << 1;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000u;
                            c.V1 = c.V1 + 0x6FECu;
                            c.A0 = 0x80070000u;
                            c.A0 = mem.ReadU32(c.A0 - 0x3C48u);
                            c.S3 = c.V0 + c.V1;
                            mem.WriteU32(c.A0 + 0x64u, c.A1);
                            if (c.S3 == 0u)
                            {
                                mem.WriteU32(c.A0 + 0x7Cu, c.S3);
                            }
                            else
                            {
                                mem.WriteU32(c.A0 + 0x7Cu, c.S3);
                                c.S0 = 0x1u;
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    c.RA = 0x801CBE20u;
                                    Random_are(c, m);
                                    c.V0 = c.V0 & 0x3u;
                                    // The spark X is S6 plus a random value from -2 to +1. S6 is
                                    // the same screen X that was passed to SetGeomOffset.
                                    c.V0 = c.S6 + c.V0;
                                    c.V0 = c.V0 - 0x2u;
                                    mem.WriteU16(c.S3 + 0x8u, (ushort)c.V0);
                                    c.RA = 0x801CBE34u;
                                    Random_are(c, m);
                                    c.V0 = c.V0 & 0x3Fu;
                                    // SP+0x88 holds the record's +0x6 + 0x29, which was saved
                                    // before SetGeomOffset. Subtracting 0x48 and adding 0..63
                                    // places each spark 9 to 72 units above it.
                                    c.T5 = mem.ReadU16(c.SP + 0x88u);
                                    c.V0 = c.V0 - 0x48u;
                                    mem.WriteU8(c.S3 + 0xCu, (byte)c.S0);
                                    mem.WriteU8(c.S3 + 0xDu, (byte)c.S0);
                                    c.V0 = c.T5 + c.V0;
                                    mem.WriteU16(c.S3 + 0xAu, (ushort)c.V0);
                                    c.V0 = 0xE0u;
                                    mem.WriteU8(c.S3 + 0x4u, (byte)c.V0);
                                    c.V0 = 0x88u;
                                    mem.WriteU8(c.S3 + 0x6u, (byte)c.V0);
                                    c.V0 = 0xA0u;
                                    mem.WriteU8(c.S3 + 0x5u, (byte)c.V0);
                                    c.RA = 0x801CBE6Cu;
                                    Random_are(c, m);
                                    // This gives a value from 1 to 8. It becomes the divisor that
                                    // sets how often the spark rises in phase 0x801CB884.
                                    c.V0 = c.V0 & 0x7u;
                                    c.V0 = c.V0 + 0x1u;
                                    mem.WriteU8(c.S3 + 0x1Fu, (byte)c.V0);
                                    c.V0 = 0x80070000u;
                                    c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                                    c.V1 = mem.ReadU16(c.V0 + 0x24u);
                                    c.V0 = 0x33u;
                                    mem.WriteU16(c.S3 + 0x32u, (ushort)c.V0);
                                    c.V1 = c.V1 + 0x1u;
                                    mem.WriteU16(c.S3 + 0x26u, (ushort)c.V1);
                                    c.S3 = mem.ReadU32(c.S3);
                                } while (c.S3 != 0u);
                            }
                        }
                        // Clearing +0x8D stops the ring section, and clearing +0x8C resets the
                        // shared step count for the next phase.
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        mem.WriteU8(c.V0 + 0x8Du, (byte)0);
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU32(c.V0 - 0x3C48u);
                        mem.WriteU8(c.V0 + 0x8Cu, (byte)0);
                        c.V1 = 0x80070000u;
                        c.V1 = mem.ReadU32(c.V1 - 0x3C48u);
                        c.V0 = mem.ReadU16(c.V1 + 0x2Eu);
                        c.V0 = c.V0 + 0x1u;
                        mem.WriteU16(c.V1 + 0x2Eu, (ushort)c.V0);
                    }
                }
                // V0 = 0 means the effect continues next call.
                c.V0 = 0u;
            }

            // This restores the registers in the same slots the prologue used. Every path that
            // does not take the default case reaches here.
            c.RA = mem.ReadU32(c.SP + 0xBCu);
            c.FP = mem.ReadU32(c.SP + 0xB8u);
            c.S7 = mem.ReadU32(c.SP + 0xB4u);
            c.S6 = mem.ReadU32(c.SP + 0xB0u);
            c.S5 = mem.ReadU32(c.SP + 0xACu);
            c.S4 = mem.ReadU32(c.SP + 0xA8u);
            c.S3 = mem.ReadU32(c.SP + 0xA4u);
            c.S2 = mem.ReadU32(c.SP + 0xA0u);
            c.S1 = mem.ReadU32(c.SP + 0x9Cu);
            c.S0 = mem.ReadU32(c.SP + 0x98u);
            c.SP = c.SP + 0xC0u;
        }
    }
}
