using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_nz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_nz1(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // Reserves 24 bytes of stack and saves S0 and RA; the three lines at the end undo this
            // in reverse.
            c.SP = c.SP + (uint)0xffffffe8;
            memory.WriteU32(c.SP + (uint)0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 20, c.RA);
            // A zero step at +0x2C means first call, so the entity is set up here. Every later
            // call animates it.
            c.V0 = memory.ReadU16(c.S0 + (uint)0x2c);

            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + (uint)0xb40;
                c.RA = 0x801B1DE0;
                InitializeEntity_nz1(c, m);
                c.V0 = 0x2;
                memory.WriteU16(c.S0 + (uint)0x54, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + (uint)0x30);
                c.V1 = 0x30;
                memory.WriteU16(c.S0 + (uint)0x50, (ushort)0x0);
                memory.WriteU16(c.S0 + (uint)0x52, (ushort)0x0);
                // Bits 4-7 of +0x30 choose the variant: nonzero stores 0x8195 at +0x16 and leaves
                // 0x10 at +0x18, otherwise +0x18 gets 0x30.
                c.V0 = c.V0 & 0xf0;

                if (c.V0 == 0)
                    memory.WriteU8(c.S0 + (uint)0x18, (byte)c.V1);
                else
                {
                    memory.WriteU8(c.S0 + (uint)0x18, (byte)c.V1);
                    c.V0 = 0x8195;
                    memory.WriteU16(c.S0 + (uint)0x16, (ushort)c.V0);
                    c.V0 = 0x10;
                    memory.WriteU8(c.S0 + (uint)0x18, (byte)c.V0);
                }

                c.V0 = memory.ReadU16(c.S0 + (uint)0x30);
                // A nonzero high byte of +0x30 goes to +0x24. Example: 0x0312 writes 3 to +0x24,
                // then +0x30 keeps only the low nibble, 2.
                c.V0 = c.V0 & 0xff00;

                if (c.V0 == 0)
                    c.V0 = c.V0 >>> 8;
                else
                {
                    c.V0 = c.V0 >>> 8;
                    memory.WriteU16(c.S0 + (uint)0x24, (ushort)c.V0);
                }

                c.V0 = memory.ReadU16(c.S0 + (uint)0x30);
                c.V0 = c.V0 & 0xf;
                // +0x30 is cut to 0..15 so both 4-byte tables stay in range. Example: 2 reads the
                // word at 0x80181B54 into +0x0C.
                memory.WriteU16(c.S0 + (uint)0x30, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S0 + (uint)0x30);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + (uint)0x1b4c);
                memory.WriteU32(c.S0 + (uint)0xc, c.V0);
            }
            else
            {
                // Adds +0x0C to the 32-bit value at +0x04 each call. AnimateEntity uses the table
                // at 0x80181BF8 + 4*n, and a zero result destroys the explosion.
                c.V0 = memory.ReadU32(c.S0 + (uint)0x4);
                c.A0 = memory.ReadU32(c.S0 + (uint)0xc);
                c.V1 = memory.ReadU16(c.S0 + (uint)0x30);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 2;
                memory.WriteU32(c.S0 + (uint)0x4, c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.A0 = memory.ReadU32(c.At + (uint)0x1bf8);
                c.A1 = c.S0;
                c.RA = 0x801B1E88;
                AnimateEntity_nz1(c, m);

                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801B1E98;
                    DestroyEntity_nz1(c, m);
                }
            }

            c.RA = memory.ReadU32(c.SP + 20);
            c.S0 = memory.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_nz1(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // A0 is the entity and A1 its blink counter. This builds a 14x14 square centred on the
            // halfwords at +0x02 and +0x06, using ±7 on each axis.
            c.A2 = memory.ReadU16(c.A0 + (uint)0x2);
            c.V1 = memory.ReadU32(c.A0 + (uint)0x64);
            c.A3 = c.A2 - (uint)0x7;
            c.A2 = c.A2 + (uint)0x7;
            // Index * 52, computed as ((3n)*4 + n)*4. Example: index 3 gives 156 (0x9C), so the
            // record starts at 0x80086FEC + 0x9C = 0x80087088.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + (uint)0x6fec;
            c.T0 = c.V0 + c.V1;
            // The four 12-byte groups at +0x04, +0x10, +0x1C and +0x28 each get x at +4 and y at
            // +6 from the group start. Groups 0/2 take the low x and 1/3 the high x; groups 0/1
            // take the low y and 2/3 the high y.
            memory.WriteU16(c.T0 + (uint)0x20, (ushort)c.A3);
            memory.WriteU16(c.T0 + (uint)0x8, (ushort)c.A3);
            memory.WriteU16(c.T0 + (uint)0x2c, (ushort)c.A2);
            memory.WriteU16(c.T0 + (uint)0x14, (ushort)c.A2);
            c.V0 = memory.ReadU16(c.A0 + (uint)0x6);
            // Bit 1 of the counter picks 0xFF or 0x80 for all twelve bytes. With a counter falling
            // by one per call, values 7,6 give 0xFF, 5,4 give 0x80, and so on. Zero always gives
            // 0x80.
            c.A1 = c.A1 & 2;
            c.V1 = c.V0 - (uint)0x7;
            c.V0 = c.V0 + (uint)0x7;
            memory.WriteU16(c.T0 + (uint)0x16, (ushort)c.V1);
            memory.WriteU16(c.T0 + (uint)0xa, (ushort)c.V1);
            memory.WriteU16(c.T0 + (uint)0x2e, (ushort)c.V0);

            if (c.A1 != 0)
            {
                memory.WriteU16(c.T0 + (uint)0x22, (ushort)c.V0);
                c.V0 = 0xff;
            }
            else
            {
                memory.WriteU16(c.T0 + (uint)0x22, (ushort)c.V0);
                c.V0 = 0x80;
            }

            memory.WriteU8(c.T0 + (uint)0x2a, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x1e, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x12, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x6, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x29, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x1d, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x11, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x5, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x28, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x1c, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x10, (byte)c.V0);
            memory.WriteU8(c.T0 + (uint)0x4, (byte)c.V0);
        }

#if false // Left out of the build (see README): needs EntityPrizeDrop_nz1, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_nz1(CpuContext c, IMemory m)
        {
            PSMemory memory = (PSMemory)m;
            // Reserves 96 bytes of stack and saves RA and S0–S5 at SP+64..SP+88; the restores at
            // the end must match this layout exactly. SP+16 upward is scratch for the probe
            // results (a word at SP+16, a halfword at SP+40).
            c.SP = c.SP + (uint)0xffffffa0;
            memory.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 88, c.RA);
            memory.WriteU32(c.SP + 84, c.S5);
            memory.WriteU32(c.SP + 80, c.S4);
            memory.WriteU32(c.SP + 76, c.S3);
            memory.WriteU32(c.SP + 72, c.S2);
            memory.WriteU32(c.SP + 68, c.S1);
            c.V1 = memory.ReadU16(c.S0 + (uint)0x30);
            c.V0 = memory.ReadU16(c.S0 + (uint)0x2c);
            // The unsigned subtract makes "step - 2 < 3" true only for steps 2, 3 and 4; steps 0
            // and 1 wrap to huge values. A nonzero byte at +0x48 during those steps forces step 5.
            c.V0 = c.V0 - (uint)0x2;
            c.V0 = c.V0 < (uint)0x3 ? 1u : 0u;

            if (c.V0 == 0)
            {
                c.S2 = c.V1 & 0x7fff;
            }
            else
            {
                c.S2 = c.V1 & 0x7fff;
                c.V0 = memory.ReadU8(c.S0 + (uint)0x48);

                if (c.V0 == 0)
                    c.V0 = 0x5;
                else
                {
                    c.V0 = 0x5;
                    memory.WriteU16(c.S0 + (uint)0x2c, (ushort)c.V0);
                }
            }

            c.V1 = memory.ReadU16(c.S0 + (uint)0x2c);
            // Steps of 6 and above skip the table and run only the blink code below. Otherwise the
            // handler is the word at 0x801A5A98 + 4*step, and the cases are matched on that
            // address.
            c.V0 = c.V1 < (uint)0x6 ? 1u : 0u;
            bool skipBlink = false;
            bool destroyAfter = false;

            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801a0000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + (uint)0x5a98);
                uint target = c.V0;

                switch (target)
                {
                    // If the word at 0x8003C9A0 is zero, the item initialises normally. Otherwise
                    // it clears +0x30, sets +0x28 and +0x26, and hands control to EntityPrizeDrop,
                    // skipping the blink.
                    case 0x801B1FD0:
                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32(c.V0 - 0x3660);

                        if (c.V0 == 0)
                        {
                            c.A0 = 0x0;
                            c.A0 = 0x80180000;
                            c.A0 = c.A0 + (uint)0xb34;
                            c.RA = 0x801B2020;
                            InitializeEntity_nz1(c, m);
                            memory.WriteU16(c.S0 + (uint)0x7c, (ushort)0x0);
                        }
                        else
                        {
                            c.A0 = 0x0;
                            c.V0 = 0x801b0000;
                            c.V0 = c.V0 + (uint)0x153c;
                            memory.WriteU32(c.S0 + (uint)0x28, c.V0);
                            c.V0 = 0x3;
                            memory.WriteU16(c.S0 + (uint)0x30, (ushort)0x0);
                            memory.WriteU16(c.S0 + (uint)0x26, (ushort)c.V0);
                            c.RA = 0x801B2000;
                            SetStep_nz1(c, m);
                            c.A0 = c.S0;
                            c.RA = 0x801B2008;
                            EntityPrizeDrop_nz1(c, m);
                            skipBlink = true;
                        }
                        break;

                    // Probe at the item's position; any of the low three bits set in the result
                    // word destroys the item before a slot is claimed.
                    case 0x801B2028:
                        c.A2 = c.SP + 16;
                        c.A0 = (uint)(short)memory.ReadU16(c.S0 + (uint)0x2);
                        c.A1 = (uint)(short)memory.ReadU16(c.S0 + (uint)0x6);
                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32(c.V0 - 0x3844);
                        c.A3 = 0x0;
                        c.RA = 0x801B2048;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 0x7;

                        if (c.V0 != 0)
                        {
                            c.S1 = 0x0;
                            destroyAfter = true;
                            break;
                        }

                        // Linear scan of 32 halfwords at 0x801C2300 for the first zero. On a hit,
                        // S1 is left at that index. If every entry is in use, S1 ends at 32 and
                        // the slot search below fails.
                        c.S1 = 0x0;
                        c.S5 = 0x801c0000;
                        c.S5 = c.S5 + (uint)0x2300;
                        c.V0 = c.S1 << 16;

                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            // The << 16 then >> 15 pair turns the 16-bit index into a byte offset
                            // (index * 2). Interrupts are polled on each pass so emulated
                            // interrupts keep running during the scan.
                            c.V0 = (uint)((int)c.V0 >> 15);
                            c.V0 = c.V0 + c.S5;
                            c.V0 = memory.ReadU16(c.V0);

                            if (c.V0 == 0)
                            {
                                c.V0 = c.S1 + 1;
                                break;
                            }

                            c.V0 = c.S1 + 1;
                            c.S1 = c.V0;
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (int)c.V0 < (int)32 ? 1u : 0u;
                            if (c.V0 == 0) break;
                            c.V0 = c.S1 << 16;
                        }

                        c.V0 = c.S1 << 16;
                        c.S4 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.S4 < (int)32 ? 1u : 0u;
                        bool slotFound = false;

                        if (c.V0 != 0)
                        {
                            // A nonzero halfword n at +0x94 sets bit (n-1)&7 of the byte at
                            // 0x8003BF9C + ((n-1)>>3). Example: n = 10 gives 9, so bit 1 is set in
                            // 0x8003BF9D. A zero n leaves the bit array alone.
                            c.V0 = (uint)(short)memory.ReadU16(c.S0 + (uint)0x94);

                            if (c.V0 == 0)
                            {
                                c.A0 = c.V0;
                            }
                            else
                            {
                                c.A0 = c.V0;
                                c.A0 = c.A0 - (uint)0x1;
                                c.A1 = c.A0 << 16;
                                c.A1 = (uint)((int)c.A1 >> 19);
                                c.A0 = c.A0 & 0x7;
                                c.V0 = 0x1;
                                c.At = 0x80040000;
                                c.At = c.At + c.A1;
                                c.V1 = memory.ReadU8(c.At - 0x4064);
                                c.V0 = c.V0 << ((int)c.A0 & 31);
                                c.V1 = c.V1 | c.V0;
                                c.At = 0x80040000;
                                c.At = c.At + c.A1;
                                memory.WriteU8(c.At - 0x4064, (byte)c.V1);
                            }

                            // A result of -1 (as 16 bits) from this call means no slot was given,
                            // and the entity is destroyed. The 0x801C2300 entry is only written
                            // after success, so a failure leaves nothing to release.
                            c.A0 = 0x4;
                            c.V0 = 0x80040000;
                            c.V0 = memory.ReadU32(c.V0 - 0x3848);
                            c.A1 = 0x1;
                            c.RA = 0x801B2108;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = c.V0 << 16;
                            c.S3 = (uint)((int)c.V0 >> 16);
                            c.V0 = 0xffffffff;
                            slotFound = c.S3 != c.V0;
                            c.V1 = 0x800000;
                        }

                        if (!slotFound)
                        {
                            c.A0 = c.S0;
                            c.RA = 0x801B2124;
                            DestroyEntity_nz1(c, m);
                            skipBlink = true;
                            break;
                        }

                        // The slot index goes to +0x64, where BlinkItem and step 4 use it, and bit
                        // 23 is set in +0x34. The chosen 0x801C2300 entry is marked 0x1E0 so later
                        // scans skip it.
                        c.V0 = memory.ReadU32(c.S0 + (uint)0x34);
                        memory.WriteU32(c.S0 + (uint)0x64, c.S3);
                        c.V0 = c.V0 | c.V1;
                        memory.WriteU32(c.S0 + (uint)0x34, c.V0);
                        c.V0 = c.S4 << 1;
                        c.V0 = c.V0 + c.S5;
                        c.V1 = 0x1e0;
                        memory.WriteU16(c.V0, (ushort)c.V1);
                        c.V1 = c.S2 & 0xffff;
                        // Ids below 0xA9 index 52-byte records through the pointer at 0x8003C830
                        // (halfwords at +0x2C/+0x2E). Higher ids use id - 0xA9 as an index into
                        // 32-byte records at 0x8003C834 (+0x18/+0x1A). Example: id 0xAB reads
                        // record 2, at byte offset 64.
                        c.V0 = c.V1 < (uint)0xa9 ? 1u : 0u;

                        if (c.V0 == 0)
                        {
                            memory.WriteU16(c.S0 + (uint)0x8c, (ushort)c.S1);
                            c.S2 = c.S2 - (uint)0xa9;
                            c.V0 = c.S2 & 0xffff;
                            c.V1 = 0x80040000;
                            c.V1 = memory.ReadU32(c.V1 - 0x37cc);
                            c.V0 = c.V0 << 5;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = memory.ReadU16(c.V0 + (uint)0x18);
                            c.A1 = memory.ReadU16(c.V0 + (uint)0x1a);
                        }
                        else
                        {
                            memory.WriteU16(c.S0 + (uint)0x8c, (ushort)c.S1);
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V1 = 0x80040000;
                            c.V1 = memory.ReadU32(c.V1 - 0x37d0);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.A0 = memory.ReadU16(c.V0 + (uint)0x2c);
                            c.A1 = memory.ReadU16(c.V0 + (uint)0x2e);
                        }

                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32(c.V0 - 0x37d4);
                        c.A2 = c.S4;
                        c.RA = 0x801B21C0;
                        Dispatcher.Call(c, m, c.V0);
                        // Fills the slot's 52-byte record from the table index S1. Bits 0-2 pick a
                        // 16-wide column and bits 3-4 a 16-high row, each inset by 1 and 0xF.
                        // Example: S1 = 10 gives 0x21/0x2F and 0x91/0x9F, and 0x1DA at +0x0E.
                        c.V0 = c.S3 << 1;
                        c.V0 = c.V0 + c.S3;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.S3;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + (uint)0x6fec;
                        c.A3 = c.V0 + c.V1;
                        c.V1 = c.S1;
                        c.A0 = c.V1 & 0x7;
                        c.A0 = c.A0 << 4;
                        c.A1 = c.A0 | 0x1;
                        c.A0 = c.A0 | 0xf;
                        c.V1 = c.V1 & 0x18;
                        c.V1 = c.V1 << 1;
                        c.A2 = c.V1 | 0x81;
                        c.V1 = c.V1 | 0x8f;
                        c.V0 = 0x1a;
                        memory.WriteU16(c.A3 + (uint)0x1a, (ushort)c.V0);
                        c.V0 = c.S1 + (uint)0x1d0;
                        memory.WriteU8(c.A3 + (uint)0x31, (byte)c.V1);
                        memory.WriteU8(c.A3 + (uint)0x25, (byte)c.V1);
                        c.V1 = 0x80;
                        memory.WriteU16(c.A3 + (uint)0xe, (ushort)c.V0);
                        c.V0 = 0x6;
                        memory.WriteU8(c.A3 + (uint)0x24, (byte)c.A1);
                        memory.WriteU8(c.A3 + (uint)0xc, (byte)c.A1);
                        memory.WriteU8(c.A3 + (uint)0x30, (byte)c.A0);
                        memory.WriteU8(c.A3 + (uint)0x18, (byte)c.A0);
                        memory.WriteU8(c.A3 + (uint)0x19, (byte)c.A2);
                        memory.WriteU8(c.A3 + (uint)0xd, (byte)c.A2);
                        memory.WriteU16(c.A3 + (uint)0x26, (ushort)c.V1);
                        memory.WriteU16(c.A3 + (uint)0x32, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.S0 + (uint)0x2c);
                        // Starts the blink countdown at 0x80 before moving to the next step.
                        memory.WriteU16(c.S0 + (uint)0x7c, (ushort)c.V1);
                        c.V0 = c.V0 + (uint)0x1;
                        memory.WriteU16(c.S0 + (uint)0x2c, (ushort)c.V0);
                        break;

                    // While +0x0C is negative, a probe at y-7 with bit 0 or 2 set zeroes +0x0C.
                    // After the move, a probe at y+7 lands the item only when +0x0C is positive.
                    // Landing zeroes +0x08/+0x0C, adds the halfword at SP+40 to +0x06, starts a
                    // 0xF0 (240-call) timer and advances the step. Every other case falls.
                    case 0x801B2250:
                        c.V0 = memory.ReadU32(c.S0 + (uint)0xc);

                        if ((int)c.V0 >= 0)
                        {
                            c.A2 = c.SP + 16;
                        }
                        else
                        {
                            c.A2 = c.SP + 16;
                            c.A3 = 0x0;
                            c.A0 = (uint)(short)memory.ReadU16(c.S0 + (uint)0x2);
                            c.A1 = (uint)(short)memory.ReadU16(c.S0 + (uint)0x6);
                            c.V0 = 0x80040000;
                            c.V0 = memory.ReadU32(c.V0 - 0x3844);
                            c.A1 = c.A1 - (uint)0x7;
                            c.RA = 0x801B2280;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = memory.ReadU32(c.SP + 16);
                            c.V0 = c.V0 & 0x5;

                            if (c.V0 != 0)
                                memory.WriteU32(c.S0 + (uint)0xc, 0x0);
                        }

                        {
                            c.RA = 0x801B22A0;
                            MoveEntity_nz1(c, m);
                            c.A2 = c.SP + 16;
                            c.A3 = 0x0;
                            c.A0 = (uint)(short)memory.ReadU16(c.S0 + (uint)0x2);
                            c.A1 = (uint)(short)memory.ReadU16(c.S0 + (uint)0x6);
                            c.V0 = 0x80040000;
                            c.V0 = memory.ReadU32(c.V0 - 0x3844);
                            c.A1 = c.A1 + (uint)0x7;
                            c.RA = 0x801B22C4;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = memory.ReadU32(c.SP + 16);
                            c.V0 = c.V0 & 0x5;

                            if (c.V0 != 0)
                            {
                                c.V0 = memory.ReadU32(c.S0 + (uint)0xc);

                                if ((int)c.V0 > 0)
                                {
                                    c.V0 = 0xf0;
                                    memory.WriteU32(c.S0 + (uint)0x8, 0x0);
                                    memory.WriteU32(c.S0 + (uint)0xc, 0x0);
                                    c.A0 = memory.ReadU16(c.SP + 40);
                                    c.V1 = memory.ReadU16(c.S0 + (uint)0x2c);
                                    memory.WriteU8(c.S0 + (uint)0x80, (byte)c.V0);
                                    c.V0 = memory.ReadU16(c.S0 + (uint)0x6);
                                    c.V1 = c.V1 + (uint)0x1;
                                    c.V0 = c.V0 + c.A0;
                                    memory.WriteU16(c.S0 + (uint)0x6, (ushort)c.V0);
                                    memory.WriteU16(c.S0 + (uint)0x2c, (ushort)c.V1);
                                }
                                else
                                {
                                    c.V0 = 0xf0;
                                    c.RA = 0x801B231C;
                                    FallEntity_nz1(c, m);
                                }
                            }
                            else
                            {
                                c.RA = 0x801B231C;
                                FallEntity_nz1(c, m);
                            }
                        }

                        c.A0 = 0x80180000;
                        c.A0 = c.A0 + (uint)0x1b40;
                        c.A1 = 0x2;
                        c.RA = 0x801B232C;
                        CheckFieldCollision_nz1(c, m);
                        break;

                    // With bit 15 of +0x30 set, the timer never counts down and the table entry
                    // (index kept at +0x8C) is set to 0x10. Otherwise, when the 240-call timer
                    // reaches zero, it is reloaded with 0x50 and the step advances.
                    case 0x801B2334:
                        c.A0 = 0x1;
                        c.RA = 0x801B233C;
                        PrizeDropFall2_nz1(c, m);
                        c.V0 = memory.ReadU16(c.S0 + (uint)0x30);
                        c.V0 = c.V0 & 0x8000;

                        if (c.V0 != 0)
                        {
                            c.V1 = 0x10;
                            c.V0 = (uint)(short)memory.ReadU16(c.S0 + (uint)0x8c);
                            c.V0 = c.V0 << 1;
                            c.At = 0x801c0000;
                            c.At = c.At + c.V0;
                            memory.WriteU16(c.At + (uint)0x2300, (ushort)c.V1);
                        }
                        else
                        {
                            c.V1 = 0x10;
                            c.V0 = memory.ReadU8(c.S0 + (uint)0x80);
                            c.V0 = c.V0 - (uint)0x1;
                            memory.WriteU8(c.S0 + (uint)0x80, (byte)c.V0);
                            c.V0 = c.V0 & 0xff;

                            if (c.V0 != 0)
                            {
                                c.V1 = 0x50;
                            }
                            else
                            {
                                c.V1 = 0x50;
                                c.V0 = memory.ReadU16(c.S0 + (uint)0x2c);
                                memory.WriteU8(c.S0 + (uint)0x80, (byte)c.V1);
                                c.V0 = c.V0 + (uint)0x1;
                                memory.WriteU16(c.S0 + (uint)0x2c, (ushort)c.V0);
                            }
                        }
                        break;

                    case 0x801B23A0:
                        c.A0 = 0x1;
                        c.RA = 0x801B23A8;
                        PrizeDropFall2_nz1(c, m);
                        c.V0 = memory.ReadU8(c.S0 + (uint)0x80);
                        // Adding 0xFF and keeping the low byte decrements the timer; reaching zero
                        // destroys the item after 80 calls. Otherwise bit 1 of the new count
                        // switches +0x32 between 8 and 2 every two calls.
                        c.A0 = c.V0 + (uint)0xff;
                        c.V0 = c.A0;
                        memory.WriteU8(c.S0 + (uint)0x80, (byte)c.V0);
                        c.V0 = c.V0 & 0xff;

                        if (c.V0 == 0)
                        {
                            destroyAfter = true;
                            break;
                        }

                        c.V1 = memory.ReadU32(c.S0 + (uint)0x64);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + (uint)0x6fec;
                        c.A3 = c.V0 + c.V1;
                        c.V0 = c.A0 & 2;

                        if (c.V0 == 0)
                            c.V0 = 0x2;
                        else
                            c.V0 = 0x8;

                        memory.WriteU16(c.A3 + (uint)0x32, (ushort)c.V0);
                        break;

                    // Reached when +0x48 forced step 5. A pending word at 0x80097410 is passed
                    // through first and then cleared, so that call runs at most once per pending
                    // value.
                    case 0x801B2410:
                        c.S1 = 0x80090000;
                        c.S1 = c.S1 + (uint)0x7410;
                        c.V0 = memory.ReadU32(c.S1);

                        if (c.V0 != 0)
                        {
                            c.A0 = 0x80090000;
                            c.A0 = memory.ReadU32(c.A0 + (uint)0x7414);
                            c.V0 = 0x80040000;
                            c.V0 = memory.ReadU32(c.V0 - 0x384c);
                            c.RA = 0x801B2444;
                            Dispatcher.Call(c, m, c.V0);
                            memory.WriteU32(c.S1, 0x0);
                        }

                        c.V0 = 0x80040000;
                        c.V0 = memory.ReadU32(c.V0 - 0x3824);
                        c.A0 = 0x67c;
                        c.RA = 0x801B245C;
                        Dispatcher.Call(c, m, c.V0);
                        // Picks the same record as step 1 (52-byte or 32-byte table). Its first
                        // word is handed to BottomCornerText, and the item is then destroyed. A1
                        // is 0 for the low table and 2 for the high one.
                        c.A0 = c.S2 & 0xffff;
                        c.V0 = c.A0 < (uint)0xa9 ? 1u : 0u;

                        if (c.V0 == 0)
                        {
                            c.V0 = c.A0 << 1;
                            c.S2 = c.S2 - (uint)0xa9;
                            c.A0 = c.S2 & 0xffff;
                            c.A1 = 0x2;
                            c.V1 = 0x80040000;
                            c.V1 = memory.ReadU32(c.V1 - 0x37cc);
                            c.V0 = c.A0 << 5;
                        }
                        else
                        {
                            c.V0 = c.A0 << 1;
                            c.A1 = 0x0;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V1 = 0x80040000;
                            c.V1 = memory.ReadU32(c.V1 - 0x37d0);
                            c.V0 = c.V0 << 2;
                        }

                        c.V0 = c.V0 + c.V1;
                        c.V1 = 0x80040000;
                        c.V1 = memory.ReadU32(c.V1 - 0x37b4);
                        c.S1 = memory.ReadU32(c.V0);
                        c.RA = 0x801B24BC;
                        Dispatcher.Call(c, m, c.V1);
                        c.A0 = c.S1;
                        c.A1 = 0x1;
                        c.RA = 0x801B24C8;
                        BottomCornerText_nz1(c, m);
                        destroyAfter = true;
                        break;

                    // Any other table entry goes to Dispatcher, and this method returns at once
                    // without the blink code.
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }

                if (destroyAfter)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801B24D0;
                    DestroyEntity_nz1(c, m);
                }
            }

            if (!skipBlink)
            {
                c.V0 = memory.ReadU16(c.S0 + (uint)0x2c);
                c.V0 = c.V0 < (uint)0x2 ? 1u : 0u;

                if (c.V0 == 0)
                {
                    // The counter only decrements while nonzero, so it never wraps. BlinkItem runs
                    // for every step from 2 up, and at zero the square stays at 0x80.
                    c.V0 = memory.ReadU16(c.S0 + (uint)0x7c);

                    if (c.V0 != 0)
                    {
                        c.V0 = memory.ReadU16(c.S0 + (uint)0x7c);
                        c.V0 = c.V0 - (uint)0x1;
                        memory.WriteU16(c.S0 + (uint)0x7c, (ushort)c.V0);
                    }

                    {
                        c.A1 = memory.ReadU16(c.S0 + (uint)0x7c);
                        c.A0 = c.S0;
                        c.RA = 0x801B2510;
                        BlinkItem_nz1(c, m);
                    }
                }
            }

            c.RA = memory.ReadU32(c.SP + 88);
            c.S5 = memory.ReadU32(c.SP + 84);
            c.S4 = memory.ReadU32(c.SP + 80);
            c.S3 = memory.ReadU32(c.SP + 76);
            c.S2 = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }
#endif
    }
}
