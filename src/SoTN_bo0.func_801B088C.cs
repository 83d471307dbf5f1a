/*
 * Accumulates scaled differences between two tables of signed 16-bit pairs into 66 consecutive
 * 8-byte records. Each pass subtracts a fixed offset from each value, shifts the difference left 9
 * and adds it to a word.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
	public static partial class SoTN_bo0 {
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void func_801B088C(CpuContext cpu, IMemory m) {
			PSMemory mem = (PSMemory)m;
			cpu.A1 = 0x80178000u;
			cpu.A1 = cpu.A1 + 0xdc4u;
			cpu.A0 = 0x80178000u;
			cpu.A0 = cpu.A0 + 0xee0u;
			cpu.T4 = 0xfffffff0u;
			cpu.T3 = 0xffffffd9u;
			cpu.T2 = 0xffffffc0u;
			cpu.T1 = 0xffffff90u;
			cpu.T0 = 0x0u;
			cpu.A2 = 0x801d0000u;
			// The sum wraps to 0x801CD6E8, and A3 sits 4 bytes below it, so the two pointers
			// address the two words of one record.
			cpu.A2 = cpu.A2 + 0xffffd6e8u;
			cpu.A3 = cpu.A2 + 0xfffffffcu;
			while (true) {
				Interrupts.Poll(cpu, m);
				cpu.V1 = (uint)(int)(short)mem.ReadU16(cpu.A1);
				cpu.A1 = cpu.A1 + 0x2;
				cpu.V0 = (uint)(int)(short)mem.ReadU16(cpu.A0);
				cpu.A0 = cpu.A0 + 0x2;
				cpu.T0 = cpu.T0 + 0x1;
				// With a=0x20 from A1 and b=0x60 from A0: (0x60-0x40)-(0x20-0x10)=0x10, shifted
				// left 9 to 0x2000.
				cpu.V0 = cpu.T2 + cpu.V0;
				cpu.V1 = cpu.T4 + cpu.V1;
				cpu.V0 = cpu.V0 - cpu.V1;
				cpu.V1 = mem.ReadU32(cpu.A3);
				cpu.V0 = cpu.V0 << 9;
				cpu.V0 = cpu.V0 + cpu.V1;
				mem.WriteU32(cpu.A3, cpu.V0);
				cpu.V1 = (uint)(int)(short)mem.ReadU16(cpu.A1);
				cpu.A1 = cpu.A1 + 0x2;
				cpu.V0 = (uint)(int)(short)mem.ReadU16(cpu.A0);
				cpu.A0 = cpu.A0 + 0x2;
				cpu.A3 = cpu.A3 + 0x8;
				cpu.V0 = cpu.T1 + cpu.V0;
				cpu.V1 = cpu.T3 + cpu.V1;
				cpu.V0 = cpu.V0 - cpu.V1;
				cpu.V1 = mem.ReadU32(cpu.A2);
				cpu.V0 = cpu.V0 << 9;
				cpu.V0 = cpu.V0 + cpu.V1;
				mem.WriteU32(cpu.A2, cpu.V0);
				// T0 is incremented before this test, so the body runs exactly 66 times.
				cpu.V0 = (((int)cpu.T0 < 0x42) ? 1u : 0u);
				if (cpu.V0 == 0) {
					break;
				}
				cpu.A2 = cpu.A2 + 0x8;
			}
			// Applies the step the break skipped, leaving A2 one record past the last word
			// written.
			cpu.A2 = cpu.A2 + 0x8;
		}
	}
}
