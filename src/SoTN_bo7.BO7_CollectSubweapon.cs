using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


namespace Recompiled
{
    public static partial class SoTN_bo7
    {
        /// <summary>
        /// Handles a pickup by swapping a stored halfword, then either destroying the current
        /// entity or reconfiguring it. The incoming A0 is kept in S0 because A0 is reused for the
        /// dispatched call, so S0 and RA are saved on a 0x18-byte frame first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CollectSubweapon(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 0x80040000;
            // The callee is not fixed: its address is read at run time from the word at 0x8003C7DC
            // and invoked through Dispatcher with A0 = 0x67c.
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            mem.WriteU32(c.SP + 0x14, c.RA);
            c.A0 = 0x67c;
            c.RA = 0x8019b26c;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80090000;
            c.V1 = c.V1 + 0x7bfc;
            c.S0 = (uint)(ushort)(c.S0);
            // Only the low 16 bits of the argument are used, doubled into a byte offset into
            // halfword tables; for example, argument 3 gives offset 6, so the next read is from
            // 0x80181022.
            c.S0 = c.S0 << 1;
            c.A0 = mem.ReadU16(c.V1);
            c.At = 0x80180000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU16(c.At + 0x101c);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x33d8;
            // This is a 32-bit store of a zero-extended halfword, so the halfword after 0x80097BFC
            // is cleared too. A0 still holds the previous value for the comparison below.
            mem.WriteU32(c.V1, c.V0);
            c.V1 = (uint)(ushort)(c.A0);
            // If the previous value equals the new one, A0 is forced to 1 and byte 0x10 is used.
            // Otherwise A0 is read from a second table at 0x8018104C, indexed by the previous
            // value, and byte 0x60 is used.
            if (c.V1 != c.V0)
            {
                c.V0 = (uint)(ushort)(c.V1);
                c.V0 = c.V0 << 1;
            }
            else
            {
                c.V0 = (uint)(ushort)(c.V1);
                c.V0 = c.V0 << 1;
                c.A0 = 1;
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 0x3c48);
                c.V0 = 0x10;
                goto L0;
            }
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU16(c.At + 0x104c);
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU32(c.V1 - 0x3c48);
            c.V0 = 0x60;
            L0:;
            // The word at 0x8006C3B8 points to the entity being changed. A zero value in A0
            // destroys that entity. Any nonzero value, including the forced 1, is stored at offset
            // 0x30 and the entity is kept.
            if (c.A0 == 0)
            {
                mem.WriteU8(c.V1 + 0x6d, (byte)(c.V0));
            }
            else
            {
                mem.WriteU8(c.V1 + 0x6d, (byte)(c.V0));
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 0x3c48);
                mem.WriteU16(c.V1 + 0x30, (ushort)(c.A0));
                c.V0 = mem.ReadU16(c.S0 + 0x6);
                c.A0 = 7;
                // The entity's halfword at +6 becomes the halfword at 0x800733DE plus 12.
                c.V0 = c.V0 + 0xc;
                mem.WriteU16(c.V1 + 0x6, (ushort)(c.V0));
                c.RA = 0x8019b2fc;
                func_8019A6A0(c, m);
                c.V0 = 0xfffd0000;
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 0x3c48);
                c.V0 = c.V0 | 0x8000;
                mem.WriteU32(c.A0 + 0xc, c.V0);
                c.V0 = 5;
                mem.WriteU16(c.A0 + 0x56, (ushort)(0));
                mem.WriteU16(c.A0 + 0x8a, (ushort)(c.V0));
                // The halfword at 0x800733EC picks the sign of the word at +8. Exactly 1 gives
                // 0x20000, and any other value gives 0xFFFE0000, which is -0x20000.
                c.V1 = mem.ReadU16(c.S0 + 0x14);
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xfffe0000;
                }
                else
                {
                    c.V0 = 0xfffe0000;
                    mem.WriteU32(c.A0 + 0x8, c.V0);
                    goto L1;
                }
                c.V0 = 0x20000;
                mem.WriteU32(c.A0 + 0x8, c.V0);
                goto L1;
            }
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.RA = 0x8019b350;
            DestroyEntity_bo7(c, m);
            L1:;
            // Both exits restore RA and S0 from the frame, so the caller gets its registers back.
            c.RA = mem.ReadU32(c.SP + 0x14);
            c.S0 = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// The word at 0x8003C9A0 chooses between two paths. Both first dispatch through the
        /// pointer at 0x8003C7DC with A0 = 0x67a, and both end by destroying the entity at
        /// 0x8006C3B8.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CollectHeartVessel(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3660);
            c.SP = c.SP - 0x18;
            if (c.V0 == 0)
            {
                mem.WriteU32(c.SP + 0x10, c.RA);
            }
            else
            {
                mem.WriteU32(c.SP + 0x10, c.RA);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x67a;
                c.RA = 0x8019b38c;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80090000;
                c.V1 = c.V1 + 0x7ba8;
                c.V0 = mem.ReadU32(c.V1);
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU32(c.A0 + 0x7bac);
                // Adds 30 to the word at 0x80097BA8, then clamps it to the word at 0x80097BAC
                // using a signed compare. For example, 90 with a limit of 99 becomes 120, which is
                // then stored as 99.
                c.V0 = c.V0 + 0x1e;
                mem.WriteU32(c.V1, c.V0);
                c.V0 = (int)(c.A0) < (int)(c.V0) ? 1U : 0U;
                if (c.V0 == 0)
                {
                    goto L0;
                }
                mem.WriteU32(c.V1, c.A0);
                goto L0;
            }
            // When the flag word is zero, the pointer at 0x8003C848 is dispatched next, with A0 =
            // 5 and A1 = 0x4000, instead of the add-and-clamp.
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67a;
            c.RA = 0x8019b3d0;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37b8);
            c.A1 = 0x4000;
            c.RA = 0x8019b3e8;
            Dispatcher.Call(c, m, c.V0);
            L0:;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.RA = 0x8019b3f8;
            DestroyEntity_bo7(c, m);
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Runs the same steps as the zero-flag path of BO7_CollectHeartVessel, with no flag check,
        /// and passes A1 = 0x8000 to the second dispatched call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO7_CollectLifeVessel(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x18;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x3824);
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.A0 = 0x67a;
            c.RA = 0x8019b420;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 0x37b8);
            c.A1 = 0x8000;
            c.RA = 0x8019b438;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.RA = 0x8019b448;
            DestroyEntity_bo7(c, m);
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }

        /// <summary>
        /// Only destroys the entity pointed to by the word at 0x8006C3B8, saving RA on a frame
        /// around the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019B458(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 0x3c48);
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 0x10, c.RA);
            c.RA = 0x8019b470;
            DestroyEntity_bo7(c, m);
            c.RA = mem.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x18;
        }
    }
}
