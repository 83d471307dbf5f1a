/*
 * Helpers for entity records, written against a CPU context: arguments come in A0–A3, results go
 * out in V0, and saved registers and RA are spilled to a stack frame cut from SP and restored
 * before return. Most helpers work on the record whose pointer is kept in global data at
 * 0x80070000-15432. They read its 16-bit fields at +2 and +6 and write the 32-bit pair at +8/+12,
 * and the collision probe later reads +8 back for its direction. Angles come in an 8-bit form,
 * built from a 256-entry table or a shifted ratan2 result, and a 16-bit form that passes ratan2
 * through. Helpers that call others rely on S0/S1 staying intact across those calls.
 */
namespace Recompiled;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
public static partial class SoTN_rbo6
{
    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_AllocEntity(CpuContext c, IMemory m)
    {
        // Scans records 188 bytes apart from A0 up to, but not including, A1, and returns in V0
        // the first one whose 16-bit field at +38 is zero, after passing it to DestroyEntity_rbo6.
        // If no record qualifies, or A0 >= A1 at the start, V0 is 0. Example: A0=0x1000,
        // A1=0x1000+3*188 checks 0x1000, 0x10BC and 0x1178.
        PSMemory memory = (PSMemory) m;
		c.SP = c.SP - 24;
		memory.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.V0 = ((uint)c.S0 < (uint)c.A1)? 1u:0u;
		if((c.V0 != 0))
		{
			
			
			memory.WriteU32(c.SP + 20, c.RA);
			
			do
			{
				// Polled once per record so that a long scan still services interrupts.
				Interrupts.Poll(c, m);
				c.V0 = (uint) memory.ReadU16((uint)(c.S0 + 38));
				if(c.V0 == 0)
				{
					c.A0 = c.S0;
					c.RA = 0x801a9174; // Overlay Located - RBO6 - DestroyEntity
					Recompiled.SoTN_rbo6.DestroyEntity_rbo6(c, m);
					// S0 survives the DestroyEntity_rbo6 call, so the returned address is the
					// record that was found.
					c.V0 = c.S0;
					goto L0;
				}
				c.S0 = c.S0 + 188;
				c.V0 = ((uint)c.S0 < (uint)c.A1)? 1u:0u;
			}while(c.V0 != 0);
		}
		else
		{
			memory.WriteU32(c.SP + 20, c.RA);
		}

		{
		c.V0 = 0;

		}

		L0:
		c.RA = memory.ReadU32(c.SP + 20);
		c.S0 = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A91A4(CpuContext c, IMemory m)
    {
        // Looks up a signed 16-bit entry from a 256-entry table at 0x80180000+3400, indexed by the
        // low byte of A0, and multiplies it by the sign-extended low half of A1. V0 gets the low
        // 32 bits, and HI/LO keep the full 64-bit product. Example: A0=0x140 uses byte 0x40, so
        // the entry is at byte offset 0x80.
        PSMemory memory = (PSMemory) m;
		c.A0 = c.A0 & 255;
		c.A0 = c.A0 << 1;
		c.At = 0x80180000;
		c.At = c.At + c.A0;
		c.V0 = (uint)(short) memory.ReadU16((uint)(c.At + 3400));
		c.A1 = c.A1 << 16;
		c.A1 = (uint)((int)c.A1 >> 16);
		{
		long hilo = ((long)(int)(c.V0)*(long)(int)(c.A1));
		c.LO = (uint)hilo;
		c.HI = (uint)(hilo >> 32);
		}
		c.V0 = c.LO;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A91D0(CpuContext c, IMemory m)
    {
        // Returns only the sign-extended table entry selected by the low byte of A0, with no
        // scaling.
        PSMemory memory = (PSMemory) m;
		c.A0 = c.A0 & 255;
		c.A0 = c.A0 << 1;
		c.At = 0x80180000;
		c.At = c.At + c.A0;
		c.V0 = (uint)(short) memory.ReadU16((uint)(c.At + 3400));
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_SetEntityVelocityFromAngle(CpuContext c, IMemory m)
    {
        // Scales two table entries by the magnitude in A1 and stores them in the global record:
        // the entry for angle A0 goes to +8, and the entry 64 steps earlier goes to +12. Example:
        // angle 0x20 gives a second index of (0x20-64)&255 = 0xE0.
        PSMemory memory = (PSMemory) m;
		c.SP = c.SP - 32;
		memory.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.A0 = c.S0 & 255;
		memory.WriteU32(c.SP + 20, c.S1);
		c.S1 = c.A1 << 16;
		c.S1 = (uint)((int)c.S1 >> 16);
		memory.WriteU32(c.SP + 24, c.RA);
		c.A1 = c.S1;
		c.RA = 0x801a9214; // Overlay Located - RBO6 - func_801A91A4
		Recompiled.SoTN_rbo6.func_801A91A4(c, m);
		// S0 still holds the full original A0, so the subtraction and the mask wrap the index
		// within 0..255.
		c.S0 = c.S0 - 64;
		c.A0 = c.S0 & 255;
		c.V1 = 0x80070000; // Global Data
		c.V1 = memory.ReadU32(c.V1 -15432);
		c.A1 = c.S1;
		memory.WriteU32(c.V1 + 8, c.V0);
		c.RA = 0x801a9230; // Overlay Located - RBO6 - func_801A91A4
		Recompiled.SoTN_rbo6.func_801A91A4(c, m);
		c.V1 = 0x80070000; // Global Data
		c.V1 = memory.ReadU32(c.V1 -15432);
		memory.WriteU32(c.V1 + 12, c.V0);
		c.RA = memory.ReadU32(c.SP + 24);
		c.S1 = memory.ReadU32(c.SP + 20);
		c.S0 = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_Ratan2Shifted(CpuContext c, IMemory m)
    {
        // Calls ratan2 with the sign-extended 16-bit arguments swapped, so the original A1 goes
        // first. The result is then shifted right by 4, offset by 64 and cut to a byte. Example: a
        // ratan2 result of 0x400 gives 0x40+0x40 = 0x80.
        PSMemory memory = (PSMemory) m;
		c.SP = c.SP - 24;
		memory.WriteU32(c.SP + 16, c.RA);
		c.A1 = c.A1 << 16;
		c.V0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A1 >> 16);
		c.A1 = (uint)((int)c.V0 >> 16);
		c.RA = 0x801a9274; // Overlay Located - RBO6 - ratan2
		Recompiled.SoTN_main.ratan2(c, m);
		c.V0 = (uint)((int)c.V0 >> 4);
		c.V0 = c.V0 + 64;
		c.V0 = c.V0 & 255;
		c.RA = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m)
    {
        // Takes the +2 and +6 differences (A1 record minus A0 record), truncates each to a signed
        // 16-bit value and passes them to RBO6_Ratan2Shifted, which does the swap itself.
        PSMemory memory = (PSMemory) m;
		c.SP = c.SP - 24;
		memory.WriteU32(c.SP + 16, c.RA);
		c.V0 = memory.ReadU16((uint)(c.A1 + 2));
		c.A2 = memory.ReadU16((uint)(c.A0 + 2));
		c.A1 = memory.ReadU16((uint)(c.A1 + 6));
		c.V1 = memory.ReadU16((uint)(c.A0 + 6));
		c.V0 = c.V0 - c.A2;
		c.A1 = c.A1 - c.V1;
		c.V0 = c.V0 << 16;
		c.A1 = c.A1 << 16;
		c.A0 = (uint)((int)c.V0 >> 16);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 0x801a92c4; // Overlay Located - RBO6 - RBO6_Ratan2Shifted
		Recompiled.SoTN_rbo6.RBO6_Ratan2Shifted(c, m);
		c.V0 = c.V0 & 255;
		c.RA = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_GetAnglePointToEntityShifted(CpuContext c, IMemory m)
    {
        // Computes the angle from the global record toward the point (A0, A1) by subtracting the
        // record's +2/+6 fields from the point, giving the same 8-bit angle scale.
        PSMemory memory = (PSMemory) m;
		c.V0 = 0x80070000; // Global Data
		c.V0 = memory.ReadU32(c.V0 -15432);
		c.SP = c.SP - 24;
		memory.WriteU32(c.SP + 16, c.RA);
		c.V1 = memory.ReadU16((uint)(c.V0 + 2));
		c.V0 = memory.ReadU16((uint)(c.V0 + 6));
		c.A0 = c.A0 - c.V1;
		c.A1 = c.A1 - c.V0;
		c.A0 = c.A0 << 16;
		c.A1 = c.A1 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.A1 = (uint)((int)c.A1 >> 16);
		c.RA = 0x801a930c; // Overlay Located - RBO6 - RBO6_Ratan2Shifted
		Recompiled.SoTN_rbo6.RBO6_Ratan2Shifted(c, m);
		c.V0 = c.V0 & 255;
		c.RA = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_AdjustValueWithinThreshold(CpuContext c, IMemory m)
    {
        // Moves the 8-bit value A1 toward A2 by the step in A0, the short way around a 256-step
        // circle, and returns the target itself once it is within one step. The difference's low
        // byte is read as signed to choose both its distance and its direction. Example: current
        // 250, target 10, step 4: the difference -240 has low byte 0x10, which counts as +16.
        // Since 4 < 16, the result is (250+4)&255 = 254.
        c.A3 = c.A1;
		c.T0 = c.A2;
		c.A2 = c.A2 - c.A1;
		c.V0 = c.A2 << 24;
		if((int)(c.V0) >= 0)
		{
			c.A1 = c.A2;
		}
		else
		{
			c.A1 = c.A2;
			c.V0 = (uint)(0 - c.A2);
			goto L0;
		}
		c.V0 = c.A1;
		L0:
		c.V1 = c.V0 & 255;
		c.V0 = c.A0 & 255;
		c.V0 = ((uint)c.V0 < (uint)c.V1)? 1u:0u;
		if((c.V0 == 0))
		{
			c.V0 = c.A1 << 24;
		}
		else
		{
			c.V0 = c.A1 << 24;
			if((int)(c.V0) >= 0)
			{
				c.V0 = c.A3 + c.A0;
			}
			else
			{
				c.V0 = c.A3 + c.A0;
				c.V0 = c.A3 - c.A0;
			}
			c.V0 = c.V0 & 255;
			return;
		}
		c.V0 = c.T0 & 255;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_UnkEntityFunc0(CpuContext c, IMemory m)
    {
        // Stores rcos(A0)*A1/16 at global +8 and rsin(A0)*A1/16 at +12, with A0 cut to 16 bits and
        // A1 sign-extended. S0 and S1 keep the magnitude and angle across both calls.
        PSMemory memory = (PSMemory) m;
		c.SP = c.SP - 32;
		memory.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A1;
		memory.WriteU32(c.SP + 20, c.S1);
		c.S1 = c.A0 & 65535;
		memory.WriteU32(c.SP + 24, c.RA);
		c.A0 = c.S1;
		c.RA = 0x801a9398; // Overlay Located - RBO6 - rcos
		Recompiled.SoTN_main.rcos(c, m);
		c.S0 = c.S0 << 16;
		c.S0 = (uint)((int)c.S0 >> 16);
		{
		long hilo = ((long)(int)(c.V0)*(long)(int)(c.S0));
		c.LO = (uint)hilo;
		c.HI = (uint)(hilo >> 32);
		}
		c.V1 = 0x80070000; // Global Data
		c.V1 = memory.ReadU32(c.V1 -15432);
		c.V0 = c.LO;
		if((int)(c.V0) >= 0)
		{
			c.A0 = c.S1;
		}
		else
		{
			c.A0 = c.S1;
			// Adding 15 before the arithmetic shift makes the division round toward zero. Example:
			// -17 becomes -2>>4 = -1, where a plain shift would give -2.
			c.V0 = c.V0 + 15;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		memory.WriteU32(c.V1 + 8, c.V0);
		c.RA = 0x801a93c8; // Overlay Located - RBO6 - rsin
		Recompiled.SoTN_main.rsin(c, m);
		{
		long hilo = ((long)(int)(c.V0)*(long)(int)(c.S0));
		c.LO = (uint)hilo;
		c.HI = (uint)(hilo >> 32);
		}
		c.V1 = 0x80070000; // Global Data
		c.V1 = memory.ReadU32(c.V1 -15432);
		c.V0 = c.LO;
		if((int)(c.V0) < 0)
		{
			c.V0 = c.V0 + 15;
		}
		c.V0 = (uint)((int)c.V0 >> 4);
		memory.WriteU32(c.V1 + 12, c.V0);
		c.RA = memory.ReadU32(c.SP + 24);
		c.S1 = memory.ReadU32(c.SP + 20);
		c.S0 = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 32;
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A9404_rbo6(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
		// Calls ratan2 with the sign-extended arguments swapped, as RBO6_Ratan2Shifted does, but
		// returns the unscaled result masked to 16 bits.
		c.SP = c.SP - 24;
		memory.WriteU32(c.SP + 16, c.RA);
		c.A1 = c.A1 << 16;
		c.V0 = c.A0 << 16;
		c.A0 = (uint)((int)c.A1 >> 16);
		c.A1 = (uint)((int)c.V0 >> 16);
		c.RA = 0x801a9420; // Overlay Located - RBO6 - ratan2
		Recompiled.SoTN_main.ratan2(c, m);
		c.V0 = c.V0 & 65535;
		c.RA = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_GetAngleBetweenEntities(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
		c.SP = c.SP - 24;
		memory.WriteU32(c.SP + 16, c.RA);
		// The fields are read as signed 16-bit values and subtracted at full 32-bit width, without
		// truncation. The +6 difference goes into A0 and the +2 difference into A1, in that order.
		c.A2 = (uint)(short) memory.ReadU16((uint)(c.A1 + 2));
		c.V1 = (uint)(short) memory.ReadU16((uint)(c.A1 + 6));
		c.V0 = (uint)(short) memory.ReadU16((uint)(c.A0 + 6));
		c.A1 = (uint)(short) memory.ReadU16((uint)(c.A0 + 2));
		c.A0 = c.V1 - c.V0;
		c.A1 = c.A2 - c.A1;
		c.RA = 0x801a9458; // Overlay Located - RBO6 - ratan2
		Recompiled.SoTN_main.ratan2(c, m);
		c.V0 = c.V0 & 65535;
		c.RA = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_GetAnglePointToEntity(CpuContext c, IMemory m)
    {
        // Takes the point (A0, A1) minus the global record's +2/+6 fields. The Y difference goes
        // into A0 and the X difference into A1, each truncated to signed 16 bits.
        PSMemory memory = (PSMemory) m;
		c.V0 = 0x80070000; // Global Data
		c.V0 = memory.ReadU32(c.V0 -15432);
		c.SP = c.SP - 24;
		memory.WriteU32(c.SP + 16, c.RA);
		c.V1 = memory.ReadU16((uint)(c.V0 + 2));
		c.A2 = memory.ReadU16((uint)(c.V0 + 6));
		c.V0 = c.A0 - c.V1;
		c.A0 = c.A1 - c.A2;
		c.A0 = c.A0 << 16;
		c.V0 = c.V0 << 16;
		c.A0 = (uint)((int)c.A0 >> 16);
		c.A1 = (uint)((int)c.V0 >> 16);
		c.RA = 0x801a94a0; // Overlay Located - RBO6 - ratan2
		Recompiled.SoTN_main.ratan2(c, m);
		c.V0 = c.V0 & 65535;
		c.RA = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_GetNormalizedAngle(CpuContext c, IMemory m)
    {
        // Moves the 16-bit value A1 toward A2 by step A0 on a 4096-step circle, using bit 2048 of
        // the difference to choose the direction and the distance. If the step is not smaller than
        // that distance, it returns A2&0xFFFF. Example: current 100, target 4000, step 16: the
        // difference 3900 has bit 2048 set, so the distance is (2048-3900)&2047 = 196. Since 16 <
        // 196, the result is 100-16 = 84.
        c.A3 = c.A1;
		c.T0 = c.A2;
		c.A2 = c.A2 - c.A1;
		c.V0 = c.A2 & 2048;
		if((c.V0 == 0))
		{
			c.A1 = c.A2;
		}
		else
		{
			c.A1 = c.A2;
			c.V0 = 2048;
			c.V0 = c.V0 - c.A2;
			c.V0 = c.V0 & 2047;
			goto L0;
		}
		c.V0 = c.A1;
		L0:
		c.V1 = c.V0 & 65535;
		c.V0 = c.A0 & 65535;
		c.V0 = ((uint)c.V0 < (uint)c.V1)? 1u:0u;
		if((c.V0 == 0))
		{
			c.V0 = c.A1 & 2048;
		}
		else
		{
			c.V0 = c.A1 & 2048;
			if((c.V0 == 0))
			{
				c.V0 = c.A3 + c.A0;
			}
			else
			{
				c.V0 = c.A3 + c.A0;
				c.V0 = c.A3 - c.A0;
			}
			c.V0 = c.V0 & 65535;
			return;
		}
		c.V0 = c.T0 & 65535;
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A9514_rbo6(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
		// Sets global +44 to the low byte of A0 and clears +46, +80 and +82.
		c.V0 = 0x80070000; // Global Data
		c.V0 = memory.ReadU32(c.V0 -15432);
		c.A0 = c.A0 & 255;
		memory.WriteU16((uint)(c.V0 + 44), (ushort)c.A0);
		memory.WriteU16((uint)(c.V0 + 46), (ushort)0);
		memory.WriteU16((uint)(c.V0 + 80), (ushort)0);
		memory.WriteU16((uint)(c.V0 + 82), (ushort)0);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A9534(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
		// Sets global +46 to the low byte of A0 and clears +80 and +82, leaving +44 alone.
		c.V0 = 0x80070000; // Global Data
		c.V0 = memory.ReadU32(c.V0 -15432);
		c.A0 = c.A0 & 255;
		memory.WriteU16((uint)(c.V0 + 46), (ushort)c.A0);
		memory.WriteU16((uint)(c.V0 + 80), (ushort)0);
		memory.WriteU16((uint)(c.V0 + 82), (ushort)0);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A9550_rbo6(CpuContext c, IMemory m)
    {
        // When the low half of A1 is nonzero, it is passed in A0 to the routine at 0x801ae98c
        // before anything else happens. If A0's low half is then 255, the global record is passed
        // to DestroyEntity_rbo6 and nothing more is written. Otherwise the record is reset: +25
        // cleared, +38 set to 2, +40 set to the address 0x801b0000-21656, +48 set to A0, and +86,
        // +44 and +46 cleared.
        PSMemory memory = (PSMemory) m;
		c.SP = c.SP - 24;
		memory.WriteU32(c.SP + 16, c.S0);
		c.S0 = c.A0;
		c.A0 = c.A1 & 65535;
		if((c.A0 == 0))
		{
			
			
			memory.WriteU32(c.SP + 20, c.RA);
			
		}
		else
		{
			memory.WriteU32(c.SP + 20, c.RA);
			c.RA = 0x801a9570;
			
			Dispatcher.Call(c, m, 0x801ae98c);
		}
		// S0 keeps A0 across the dispatched call, so the 255 check sees the caller's value.
		c.V1 = c.S0 & 65535;
		c.V0 = 255;
		if((c.V1 != c.V0))
		{
			c.V0 = 2;
		}
		else
		{
			c.V0 = 2;
			c.A0 = 0x80070000; // Global Data
			c.A0 = memory.ReadU32(c.A0 -15432);
			c.RA = 0x801a9590; // Overlay Located - RBO6 - DestroyEntity
			Recompiled.SoTN_rbo6.DestroyEntity_rbo6(c, m);
			goto L0;
		}
		c.V1 = 0x80070000; // Global Data
		c.V1 = memory.ReadU32(c.V1 -15432);
		memory.WriteU8((uint)(c.V1 + 25), (byte)0);
		c.A0 = 0x80070000; // Global Data
		c.A0 = memory.ReadU32(c.A0 -15432);
		memory.WriteU16((uint)(c.V1 + 38), (ushort)c.V0);
		c.V0 = 0x801b0000;
		c.V0 = c.V0 - 21656;
		memory.WriteU32((uint)(c.V1 + 40), c.V0);
		memory.WriteU16((uint)(c.V1 + 48), (ushort)c.S0);
		memory.WriteU16((uint)(c.V1 + 86), (ushort)0);
		memory.WriteU16((uint)(c.A0 + 44), (ushort)0);
		memory.WriteU16((uint)(c.A0 + 46), (ushort)0);
		L0:
		c.RA = memory.ReadU32(c.SP + 20);
		c.S0 = memory.ReadU32(c.SP + 16);
		c.SP = c.SP + 24;
	}

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_InitializeEntity(CpuContext c, IMemory m)
    {
        // Copies five 16-bit words from A0 into the global record at +84, +86, +90, +22 and +58.
        // The fifth word also selects a 40-byte entry in the table whose pointer sits at
        // 0x80040000-14328, and fields from that entry fill +62, +64, +66, +60, +70, +71 and +52.
        // Example: index 3 reads the entry at byte offset 120.
        PSMemory memory = (PSMemory) m;
		c.A1 = 0x80070000; // Global Data
		c.A1 = memory.ReadU32(c.A1 -15432);
		c.V0 = (uint) memory.ReadU16((uint)c.A0);
		c.A0 = c.A0 + 2;
		memory.WriteU16((uint)(c.A1 + 84), (ushort)c.V0);
		c.V0 = (uint) memory.ReadU16((uint)c.A0);
		c.A0 = c.A0 + 2;
		memory.WriteU16((uint)(c.A1 + 86), (ushort)c.V0);
		c.V0 = (uint) memory.ReadU16((uint)c.A0);
		c.A0 = c.A0 + 2;
		memory.WriteU16((uint)(c.A1 + 90), (ushort)c.V0);
		c.V0 = (uint) memory.ReadU16((uint)c.A0);
		memory.WriteU16((uint)(c.A1 + 22), (ushort)c.V0);
		c.V1 = (uint) memory.ReadU16((uint)(c.A0 + 2));
		// idx*4+idx, then shifted left by 3, computes idx*40 without a multiply.
		c.V0 = c.V1 << 2;
		c.V0 = c.V0 + c.V1;
		memory.WriteU16((uint)(c.A1 + 58), (ushort)c.V1);
		c.V1 = 0x80040000;
		c.V1 = memory.ReadU32(c.V1 -14328);
		c.V0 = c.V0 << 3;
		c.V0 = c.V0 + c.V1;
		c.V1 = (uint) memory.ReadU16((uint)(c.V0 + 4));
		memory.WriteU16((uint)(c.A1 + 62), (ushort)c.V1);
		c.V1 = (uint) memory.ReadU16((uint)(c.V0 + 6));
		memory.WriteU16((uint)(c.A1 + 64), (ushort)c.V1);
		c.V1 = (uint) memory.ReadU16((uint)(c.V0 + 8));
		memory.WriteU16((uint)(c.A1 + 66), (ushort)c.V1);
		c.V1 = (uint) memory.ReadU16((uint)(c.V0 + 12));
		memory.WriteU16((uint)(c.A1 + 60), (ushort)c.V1);
		c.V1 = (uint) memory.ReadU8((uint)(c.V0 + 34));
		memory.WriteU8((uint)(c.A1 + 70), (byte)c.V1);
		c.A0 = 0x80070000; // Global Data
		c.A0 = memory.ReadU32(c.A0 -15432);
		c.V1 = (uint) memory.ReadU8((uint)(c.V0 + 35));
		memory.WriteU8((uint)(c.A0 + 71), (byte)c.V1);
		c.A0 = 0x80070000; // Global Data
		c.A0 = memory.ReadU32(c.A0 -15432);
		c.V0 = memory.ReadU32((uint)(c.V0 + 36));
		memory.WriteU32((uint)(c.A0 + 52), c.V0);
		c.V0 = (uint) memory.ReadU16((uint)(c.A0 + 44));
		// +36 is read before any writes, so only a record whose +36 was zero gets the global value
		// minus 12.
		c.V1 = (uint) memory.ReadU16((uint)(c.A0 + 36));
		memory.WriteU16((uint)(c.A0 + 16), (ushort)0);
		memory.WriteU16((uint)(c.A0 + 18), (ushort)0);
		memory.WriteU16((uint)(c.A0 + 46), (ushort)0);
		// +44 is incremented in both branches; only the +36 update depends on the branch.
		c.V0 = c.V0 + 1;
		if((c.V1 != 0))
		{
			memory.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
			return;
		}
		else
		{
			memory.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
			c.V0 = 0x80090000;
			c.V0 = (uint) memory.ReadU16((uint)(c.V0 + 29704));
			c.V0 = c.V0 - 12;
		}
		memory.WriteU16((uint)(c.A0 + 36), (ushort)c.V0);
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void func_801A96E0(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
		// Raises the 16-bit field at A0+44 from 0 to 1, and leaves any nonzero value unchanged.
		c.V0 = (uint) memory.ReadU16((uint)(c.A0 + 44));
		if((c.V0 == 0))
		{
			c.V0 = (uint) memory.ReadU16((uint)(c.A0 + 44));
			c.V0 = c.V0 + 1;
			memory.WriteU16((uint)(c.A0 + 44), (ushort)c.V0);
		}
    }

    [MethodImplAttribute(MethodImplOptions.NoInlining)]
    public static void RBO6_UnkCollisionFunc(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory) m;
		// Walks A1 pairs of 16-bit offsets at A0 and moves a probe point from the global record's
		// +2/+6 position. The offsets add up, so each pair is relative to the previous point. Each
		// point goes to the routine whose pointer is at 0x80040000-14404, which fills a result
		// word at SP+16. Returns 2 on the first hit and 0 if no probe hits. If global +8 is zero,
		// no probes run.
		c.V0 = c.A1;
		c.A1 = 0x80070000; // Global Data
		c.A1 = memory.ReadU32(c.A1 -15432);
		c.SP = c.SP - 88;
		memory.WriteU32(c.SP + 80, c.RA);
		memory.WriteU32(c.SP + 76, c.S5);
		memory.WriteU32(c.SP + 72, c.S4);
		memory.WriteU32(c.SP + 68, c.S3);
		memory.WriteU32(c.SP + 64, c.S2);
		memory.WriteU32(c.SP + 60, c.S1);
		memory.WriteU32(c.SP + 56, c.S0);
		c.S4 = memory.ReadU32(c.A1 + 8);
		if((c.S4 == 0))
		{
			c.S0 = c.A0;
		}
		else
		{
			c.S0 = c.A0;
			c.V0 = c.V0 << 16;
			c.V0 = (uint)((int)c.V0 >> 16);
			c.S1 = memory.ReadU16((uint)(c.A1 + 2));
			c.S3 = memory.ReadU16((uint)(c.A1 + 6));
			if((int)(c.V0) <= 0)
			{
				c.S2 = 0;
			}
			else
			{
				c.S2 = 0;
				c.S5 = c.V0;
				do
				{
					Interrupts.Poll(c, m);
					// The sign of global +8 sets the X direction: a negative value adds the offset
					// and a non-negative one subtracts it. Example: x=100 with +8 positive and
					// pairs (4,0),(4,8) probes (96,y) and then (92,y+8).
					if((int)(c.S4) < 0)
					{
						c.V0 = memory.ReadU16((uint)c.S0);
						c.S0 = c.S0 + 2;
						c.V0 = c.S1 + c.V0;
					}
					else
					{
						c.V0 = memory.ReadU16((uint)c.S0);
						c.S0 = c.S0 + 2;
						c.V0 = c.S1 - c.V0;
					}
					c.S1 = c.V0;
					c.A0 = c.S1 << 16;
					c.A0 = (uint)((int)c.A0 >> 16);
					c.A2 = c.SP + 16;
					c.A3 = 0;
					c.A1 = memory.ReadU16((uint)c.S0);
					c.V0 = 0x80040000;
					c.V0 = memory.ReadU32(c.V0 -14404);
					c.A1 = c.S3 + c.A1;
					c.S3 = c.A1;
					c.A1 = c.A1 << 16;
					c.A1 = (uint)((int)c.A1 >> 16);
					c.RA = 0x801a97b8; // RA from RBO6_UnkCollisionFunc
					
					Dispatcher.Call(c, m, c.V0);
					c.V1 = memory.ReadU32(c.SP + 16);
					// Bit 2 of the result counts as a hit. When bit 0x8000 is also set, the hit is
					// ignored only on the first probe (S2 = 0). Any other hit ends the walk with
					// V0 = 2.
					c.V0 = c.V1 & 2;
					if((c.V0 == 0))
					{
						c.S0 = c.S0 + 2;
					}
					else
					{
						c.S0 = c.S0 + 2;
						c.V0 = c.V1 & 32768;
						if((c.V0 == 0))
						{
							c.V0 = c.S2 << 16;
						}
						else
						{
							c.V0 = c.S2 << 16;
							if((c.V0 == 0))
							{
								c.V0 = c.S2 + 1;
								goto L0;
							}
							c.V0 = c.S2 + 1;
						}
						c.V0 = 2;
						goto L1;
					}
					c.V0 = c.S2 + 1;
					L0:
					c.S2 = c.V0;
					c.V0 = c.V0 << 16;
					c.V0 = (uint)((int)c.V0 >> 16);
					// The counter is compared as a signed 16-bit value, so a count of zero or less
					// skips the loop and returns 0.
					c.V0 = ((int)c.V0 < (int)c.S5)? 1u:0u;
				}while(c.V0 != 0);
			}
			c.V0 = 0;
		}

		L1:
		c.RA = memory.ReadU32(c.SP + 80);
		c.S5 = memory.ReadU32(c.SP + 76);
		c.S4 = memory.ReadU32(c.SP + 72);
		c.S3 = memory.ReadU32(c.SP + 68);
		c.S2 = memory.ReadU32(c.SP + 64);
		c.S1 = memory.ReadU32(c.SP + 60);
		c.S0 = memory.ReadU32(c.SP + 56);
		c.SP = c.SP + 88;
    }
}
