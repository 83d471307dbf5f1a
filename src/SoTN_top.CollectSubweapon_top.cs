/*
 * Four routines run on an emulated CPU context and memory. Each treats the word at 0x8006C3B8
 * (0x80070000 - 0x3C48) as a pointer to the current entity record. Each can end by passing that
 * pointer in A0 to DestroyEntity_top; only CollectSubweapon_top has a path that instead rewrites
 * the entity's fields and calls SetStep_top. Indirect calls go through Dispatcher.Call, with the
 * target address read from memory and RA set to the resume address. Each method opens a 0x18-byte
 * stack frame at cpu.SP and restores it before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_top
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectSubweapon_top(CpuContext cpu, IMemory mem)
        {
            PSMemory ram = (PSMemory)mem;
            // The frame keeps S0 at SP+0x10 and RA at SP+0x14. S0 must be saved because it holds
            // the argument and then a base pointer.
            cpu.SP = cpu.SP - 0x18;
            ram.WriteU32(cpu.SP + 0x10, cpu.S0);
            cpu.S0 = cpu.A0;
            cpu.V0 = 0x80040000;
            // The call target is the word at 0x8003C7DC, and A0 = 0x67C is its argument.
            cpu.V0 = ram.ReadU32(cpu.V0 - 0x3824);
            ram.WriteU32(cpu.SP + 0x14, cpu.RA);
            cpu.A0 = 0x67C;
            cpu.RA = 0x801B2254;
            Dispatcher.Call(cpu, mem, cpu.V0);
            cpu.V1 = 0x80090000;
            cpu.V1 = cpu.V1 + 0x7bfc;
            // The argument's low 16 bits, doubled, index a halfword table at 0x8018157C; for
            // example, argument 3 reads 0x80181582.
            cpu.S0 = cpu.S0 & 0xFFFF;
            cpu.S0 = cpu.S0 << 1;
            // A0 keeps the previous halfword at 0x80097BFC before the new table value overwrites
            // it as a full word.
            cpu.A0 = ram.ReadU16(cpu.V1 + 0x0);
            cpu.At = 0x80180000;
            cpu.At = cpu.At + cpu.S0;
            cpu.V0 = ram.ReadU16(cpu.At + 0x157c);
            cpu.S0 = 0x80070000;
            // S0 now holds 0x800733D8, a base read later at offsets 0x6 and 0x14.
            cpu.S0 = cpu.S0 + 0x33D8;
            ram.WriteU32(cpu.V1 + 0x0, cpu.V0);
            cpu.V1 = cpu.A0 & 0xFFFF;
            // If the stored value is unchanged, A0 becomes 1 and entity byte 0x6D gets 0x10.
            // Otherwise A0 is the halfword at 0x801815AC + 2 × old value, and 0x6D gets 0x60.
            if (cpu.V1 != cpu.V0)
            {
                cpu.V0 = cpu.V1 << 1;
            }
            else
            {
                cpu.V0 = cpu.V1 << 1;
                cpu.A0 = 0x1;
                cpu.V1 = 0x80070000;
                cpu.V1 = ram.ReadU32(cpu.V1 - 0x3c48);
                cpu.V0 = 0x10;
                goto l0;
            }
            cpu.At = 0x80180000;
            cpu.At = cpu.At + cpu.V0;
            cpu.A0 = ram.ReadU16(cpu.At + 0x15AC);
            cpu.V1 = 0x80070000;
            cpu.V1 = ram.ReadU32(cpu.V1 - 0x3c48);
            cpu.V0 = 0x60;
        // Byte 0x6D is written on both branches. A0 can be 0 only from the second table, and that
        // leads to DestroyEntity_top; any other A0 keeps the entity.
        l0:
            if (cpu.A0 == 0x0)
            {
                ram.WriteU8(cpu.V1 + 0x6D, (byte)cpu.V0);
            }
            else
            {
                ram.WriteU8(cpu.V1 + 0x6D, (byte)cpu.V0);
                cpu.V1 = 0x80070000;
                cpu.V1 = ram.ReadU32(cpu.V1 - 0x3c48);
                ram.WriteU16(cpu.V1 + 0x30, (ushort)cpu.A0);
                // Entity offset 0x6 becomes the halfword at 0x800733D8+6 plus 12; for example, 100
                // becomes 112.
                cpu.V0 = ram.ReadU16(cpu.S0 + 0x6);
                cpu.A0 = 0x7;
                cpu.V0 = cpu.V0 + 0xC;
                ram.WriteU16(cpu.V1 + 0x6, (ushort)cpu.V0);
                cpu.RA = 0x801B22E4;
                SetStep_top(cpu, mem);
                // A0 carried 7 into SetStep_top, so the entity pointer is read again. The
                // 0xFFFD8000 stored at offset 0xC is -0x28000 as a signed word.
                cpu.V0 = 0xFFFD0000;
                cpu.A0 = 0x80070000;
                cpu.A0 = ram.ReadU32(cpu.A0 - 0x3c48);
                cpu.V0 = cpu.V0 | 0x8000;
                ram.WriteU32(cpu.A0 + 0xc, cpu.V0);
                cpu.V0 = 0x5;
                ram.WriteU16(cpu.A0 + 0x56, (ushort)0);
                ram.WriteU16(cpu.A0 + 0x8a, (ushort)cpu.V0);
                cpu.V1 = ram.ReadU16(cpu.S0 + 0x14);
                cpu.V0 = 0x1;
                // Offset 0x8 gets 0x20000 when the halfword at 0x800733D8+0x14 equals 1, and
                // 0xFFFE0000 (-0x20000) otherwise.
                if (cpu.V1 == cpu.V0) {
                    cpu.V0 = 0xFFFE0000;
                }
                else
                {
                    cpu.V0 = 0xFFFE0000;
                    ram.WriteU32(cpu.A0 + 0x8, cpu.V0);
                    goto l1;
                }
                cpu.V0 = 0x20000;
                ram.WriteU32(cpu.A0 + 0x8, cpu.V0);
                goto l1;
            }
            cpu.A0 = 0x80070000;
            cpu.A0 = ram.ReadU32(cpu.A0 - 0x3c48);
            cpu.RA = 0x801B2338;
            DestroyEntity_top(cpu, mem);
        l1:
            cpu.RA = ram.ReadU32(cpu.SP + 0x14);
            cpu.S0 = ram.ReadU32(cpu.SP + 0x10);
            cpu.SP = cpu.SP + 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectHeartVessel_top(CpuContext cpu, IMemory mem)
        {
            PSMemory ram = (PSMemory)mem;
            cpu.V0 = 0x80040000;
            // The word at 0x8003C9A0 chooses the path. Zero makes two dispatcher calls, and
            // nonzero raises a counter; both paths then destroy the entity.
            cpu.V0 = ram.ReadU32(cpu.V0 - 0x3660);
            cpu.SP = cpu.SP - 0x18;
            if (cpu.V0 == 0x0)
            {
                ram.WriteU32(cpu.SP + 0x10, cpu.RA);
            }
            else
            {
                ram.WriteU32(cpu.SP + 0x10, cpu.RA);
                cpu.V0 = 0x80040000;
                cpu.V0 = ram.ReadU32(cpu.V0 - 0x3824);
                cpu.A0 = 0x67A;
                cpu.RA = 0x801B2374;
                Dispatcher.Call(cpu, mem, cpu.V0);
                cpu.V1 = 0x80090000;
                cpu.V1 = cpu.V1 + 0x7BA8;
                cpu.V0 = ram.ReadU32(cpu.V1 + 0x0);
                cpu.A0 = 0x80090000;
                cpu.A0 = ram.ReadU32(cpu.A0 + 0x7BAC);
                // The word at 0x80097BA8 gains 30 and is capped, by signed compare, at the word at
                // 0x80097BAC. For example, 90 with cap 100 becomes 120, then 100.
                cpu.V0 = cpu.V0 + 0x1e;
                ram.WriteU32(cpu.V1 + 0x0, cpu.V0);
                cpu.V0 = ((int)cpu.A0 < (int)cpu.V0) ? 1u : 0u;
                if (cpu.V0 == 0x0)
                {
                    goto l0;
                }
                ram.WriteU32(cpu.V1 + 0x0, cpu.A0);
                goto l0;
            }
            cpu.V0 = 0x80040000;
            cpu.V0 = ram.ReadU32(cpu.V0 - 0x3824);
            cpu.A0 = 0x67A;
            cpu.RA = 0x801B23B8;
            Dispatcher.Call(cpu, mem, cpu.V0);
            cpu.A0 = 0x5;
            cpu.V0 = 0x80040000;
            cpu.V0 = ram.ReadU32(cpu.V0 - 0x37B8);
            // The second call uses the target at 0x8003C848, with A0 = 5 and A1 = 0x4000.
            cpu.A1 = 0x4000;
            cpu.RA = 0x801B23D0;
            Dispatcher.Call(cpu, mem, cpu.V0);
        l0:
            cpu.A0 = 0x80070000;
            cpu.A0 = ram.ReadU32(cpu.A0 - 0x3c48);
            cpu.RA = 0x801B23E0;
            DestroyEntity_top(cpu, mem);
            cpu.RA = ram.ReadU32(cpu.SP + 0x10);
            cpu.SP = cpu.SP + 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectLifeVessel_top(CpuContext cpu, IMemory mem)
        {
            PSMemory ram = (PSMemory)mem;
            cpu.SP = cpu.SP - 0x18;
            cpu.V0 = 0x80040000;
            cpu.V0 = ram.ReadU32(cpu.V0 - 0x3824);
            ram.WriteU32(cpu.SP + 0x10, cpu.RA);
            cpu.A0 = 0x67A;
            cpu.RA = 0x801B2408;
            Dispatcher.Call(cpu, mem, cpu.V0);
            cpu.A0 = 0x5;
            cpu.V0 = 0x80040000;
            cpu.V0 = ram.ReadU32(cpu.V0 - 0x37B8);
            // These are the same two calls as the zero path of CollectHeartVessel_top, except that
            // A1 = 0x8000.
            cpu.A1 = 0x8000;
            cpu.RA = 0x801B2420;
            Dispatcher.Call(cpu, mem, cpu.V0);
            cpu.A0 = 0x80070000;
            cpu.A0 = ram.ReadU32(cpu.A0 - 0x3c48);
            cpu.RA = 0x801B2430;
            DestroyEntity_top(cpu, mem);
            cpu.RA = ram.ReadU32(cpu.SP + 0x10);
            cpu.SP = cpu.SP + 0x18;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CollectDummy_top(CpuContext cpu, IMemory mem)
        {
            PSMemory ram = (PSMemory)mem;
            // Only removes the current entity, keeping RA in the frame around DestroyEntity_top.
            cpu.A0 = 0x80070000;
            cpu.A0 = ram.ReadU32(cpu.A0 - 0x3c48);
            cpu.SP = cpu.SP - 0x18;
            ram.WriteU32(cpu.SP + 0x10, cpu.RA);
            cpu.RA = 0x801B2458;
            DestroyEntity_top(cpu, mem);
            cpu.RA = ram.ReadU32(cpu.SP + 0x10);
            cpu.SP = cpu.SP + 0x18;
        }
    }
}
