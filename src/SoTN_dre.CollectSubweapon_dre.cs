/*
 * Item-collection handlers that act on CPU registers and emulated memory through a shared
 * CpuContext and PSMemory. Each handler opens a 0x18-byte stack frame, saves RA (and S0 if used),
 * then makes its calls. Every handler ends by passing the record pointer stored at 0x8006C3B8 to
 * DestroyEntity_dre, except for one subweapon path that reconfigures that record instead. Indirect
 * calls go through Dispatcher.Call with a function pointer read from memory. RA is loaded before
 * each call with the return address the callee would see, and restored from the stack before SP is
 * released.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_dre
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectSubweapon_dre(CpuContext c, IMemory m)
        {
            var t = (PSMemory)m;
            unchecked
            {
                // S0 is callee-saved, so it is stored in the frame before it takes the incoming A0
                // argument and is restored at the end.
                c.SP -= 0x18;
                t.WriteU32(c.SP + 0x10, c.S0);
                c.S0 = c.A0;
                // 0x80040000 - 0x3824 gives 0x8003C7DC, the word holding the function pointer
                // called here with A0 = 0x67C.
                c.V0 = 0x80040000u;
                c.V0 = t.ReadU32(c.V0 - 0x3824);
                t.WriteU32(c.SP + 0x14, c.RA);
                c.A0 = 0x67C;
                c.RA = 0x8019BBB4;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80090000u;
                c.V1 = c.V1 + 0x7BFC;
                // The low 16 bits of the argument are doubled to index a table of 16-bit values.
                // For example, argument 3 reads the halfword at 0x801810B6.
                c.S0 = c.S0 & 0xFFFF;
                c.S0 = c.S0 << 1;
                c.A0 = t.ReadU16(c.V1);
                c.At = 0x80180000u;
                c.At = c.At + c.S0;
                c.V0 = t.ReadU16(c.At + 0x10B0);
                c.S0 = 0x80070000u;
                c.S0 = c.S0 + 0x33D8;
                // The previous halfword at 0x80097BFC is kept in A0, then the table value replaces
                // it with a 32-bit store.
                t.WriteU32(c.V1, c.V0);
                c.V1 = c.A0 & 0xFFFF;

                // If the old and new values differ, A0 comes from a second table indexed by the
                // old value and the byte is 0x60. If they match, A0 is 1 and the byte is 0x10.
                if (c.V1 != c.V0)
                {
                    c.V0 = (c.V1 << 1) & 0xFFFFFFFF;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.A0 = t.ReadU16(c.At + 0x10E0);
                    c.V1 = 0x80070000u;
                    c.V1 = t.ReadU32(c.V1 - 0x3C48);
                    c.V0 = 0x60;
                }
                else
                {
                    c.V0 = c.V1 << 1;
                    c.A0 = 1;
                    c.V1 = 0x80070000u;
                    c.V1 = t.ReadU32(c.V1 - 0x3C48);
                    c.V0 = 0x10;
                }

                // A zero from the second table means the record gets the byte at +0x6D and is then
                // destroyed without further setup.
                if (c.A0 == 0)
                {
                    t.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                    c.A0 = 0x80070000u;
                    c.A0 = t.ReadU32(c.A0 - 0x3C48);
                    c.RA = 0x8019BC98;
                    DestroyEntity_dre(c, m);
                }
                else
                {
                    t.WriteU8(c.V1 + 0x6D, (byte)c.V0);
                    c.V1 = 0x80070000u;
                    c.V1 = t.ReadU32(c.V1 - 0x3C48);
                    // The record pointer is re-read after every call because V1 and A0 are
                    // caller-saved under the MIPS convention and are not preserved across calls.
                    t.WriteU16(c.V1 + 0x30, (ushort)c.A0);
                    c.V0 = t.ReadU16(c.S0 + 0x6);
                    c.A0 = 7;
                    c.V0 = c.V0 + 0xC;
                    // Offset +0x6 is set to the halfword at 0x800733DE plus 0xC.
                    t.WriteU16(c.V1 + 0x6, (ushort)c.V0);
                    c.RA = 0x8019BC44;
                    SetStep_dre(c, m);
                    c.V0 = 0xFFFD0000u;
                    c.A0 = 0x80070000u;
                    c.A0 = t.ReadU32(c.A0 - 0x3C48);
                    c.V0 = c.V0 | 0x8000;
                    // 0xFFFD8000 is -0x28000 as a signed word.
                    t.WriteU32(c.A0 + 0xC, c.V0);
                    c.V0 = 0x5;
                    t.WriteU16(c.A0 + 0x56, (ushort)0x0);
                    t.WriteU16(c.A0 + 0x8A, (ushort)c.V0);
                    c.V1 = t.ReadU16(c.S0 + 0x14);
                    c.V0 = 0x1;

                    // When the halfword at 0x800733EC equals 1, +0x8 gets 0x20000; otherwise it
                    // gets 0xFFFE0000, the same magnitude with the opposite sign.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0xFFFE0000u;
                        c.V0 = 0x20000;
                        t.WriteU32(c.A0 + 0x8, c.V0);
                    }
                    else
                    {
                        c.V0 = 0xFFFE0000u;
                        t.WriteU32(c.A0 + 0x8, c.V0);
                    }
                }

                c.RA = t.ReadU32(c.SP + 0x14);
                c.S0 = t.ReadU32(c.SP + 0x10);
                c.SP = c.SP + 0x18;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeartVessel_dre(CpuContext c, IMemory m)
        {
            var t = (PSMemory)m;
            unchecked
            {
                // The word at 0x8003C9A0 selects the path. Zero calls the pointer at 0x8003C848
                // with A0 = 5 and A1 = 0x4000. Non-zero adds 30 to the word at 0x80097BA8.
                c.V0 = 0x80040000u;
                c.V0 = t.ReadU32(c.V0 - 0x3660);
                c.SP = c.SP - 0x18;

                if (c.V0 == 0)
                {
                    t.WriteU32(c.SP + 0x10, c.RA);
                    c.V0 = 0x80040000u;
                    c.V0 = t.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x67A;
                    c.RA = 0x8019BD18;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0x5;
                    c.V0 = 0x80040000u;
                    c.V0 = t.ReadU32(c.V0 - 0x37B8);
                    c.A1 = 0x4000;
                    c.RA = 0x8019BD30;
                    Dispatcher.Call(c, m, c.V0);
                }
                else
                {
                    t.WriteU32(c.SP + 0x10, c.RA);
                    c.V0 = 0x80040000u;
                    c.V0 = t.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x67A;
                    c.RA = 0x8019BCD4;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = 0x80090000u;
                    c.V1 = c.V1 + 0x7BA8;
                    c.V0 = t.ReadU32(c.V1);
                    c.A0 = 0x80090000u;
                    c.A0 = t.ReadU32(c.A0 + 0x7BAC);
                    c.V0 = c.V0 + 0x1E;
                    t.WriteU32(c.V1, c.V0);
                    // This is a signed compare against the cap at 0x80097BAC. For example, a value
                    // of 90 with a cap of 99 becomes 120, which is then clamped to 99.
                    c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);

                    if (c.V0 != 0)
                    {
                        t.WriteU32(c.V1, c.A0);
                    }
                }

                c.A0 = 0x80070000u;
                c.A0 = t.ReadU32(c.A0 - 0x3C48);
                c.RA = 0x8019BD40;
                DestroyEntity_dre(c, m);
                c.RA = t.ReadU32(c.SP + 0x10);
                c.SP = c.SP + 0x18;
            }
        }

        /// <summary>
        /// This runs the same two calls as the zero path of CollectHeartVessel_dre, but with A1 =
        /// 0x8000 and unconditionally, before destroying the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectLifeVessel_dre(CpuContext c, IMemory m)
        {
            var t = (PSMemory)m;
            unchecked
            {
                c.SP = c.SP - 0x18;
                c.V0 = 0x80040000u;
                c.V0 = t.ReadU32(c.V0 - 0x3824);
                t.WriteU32(c.SP + 0x10, c.RA);
                c.A0 = 0x67A;
                c.RA = 0x8019BD68;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x5;
                c.V0 = 0x80040000u;
                c.V0 = t.ReadU32(c.V0 - 0x37B8);
                c.A1 = 0x8000;
                c.RA = 0x8019BD80;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80070000u;
                c.A0 = t.ReadU32(c.A0 - 0x3C48);
                c.RA = 0x8019BD90;
                DestroyEntity_dre(c, m);
                c.RA = t.ReadU32(c.SP + 0x10);
                c.SP = c.SP + 0x18;
            }
        }

        /// <summary>
        /// This only destroys the record at 0x8006C3B8, still inside a stack frame so that RA can
        /// be saved across the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectDummy_dre(CpuContext c, IMemory m)
        {
            var t = (PSMemory)m;
            unchecked
            {
                c.A0 = 0x80070000u;
                c.A0 = t.ReadU32(c.A0 - 0x3C48);
                c.SP = c.SP - 0x18;
                t.WriteU32(c.SP + 0x10, c.RA);
                c.RA = 0x8019BDB8;
                DestroyEntity_dre(c, m);
                c.RA = t.ReadU32(c.SP + 0x10);
                c.SP = c.SP + 0x18;
            }
        }
    }
}
