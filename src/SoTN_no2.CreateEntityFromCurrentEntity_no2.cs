/*
 * Three routines work on entity records in emulated memory, passing arguments in A0–A2 and
 * returning results in V0. The two create routines clear the target entity with DestroyEntity_no2,
 * store the 16-bit id from A0 at offset 38, and store a word from a table at 0x80180718 at offset
 * 40. They then copy the halfwords at offsets 2 and 6 from a source entity. The proximity check
 * compares an entity's offsets 2 and 6 against two global halfwords.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no2 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromCurrentEntity_no2(CpuContext c, IMemory m) {
            var PS =(PSMemory)m;
	// Saves S0, S1 and RA so the id and target survive the DestroyEntity_no2 call.
	c.SP = c.SP - 32;
	PS.WriteU32(c.SP + 20, c.S1);
	c.S1 = c.A1;
	PS.WriteU32(c.SP + 16, c.S0);
	c.S0 = c.A0;
	PS.WriteU32(c.SP + 24, c.RA);
	c.A0 = c.S1;
	c.RA = 0x801BADAC;
	DestroyEntity_no2(c, m);
	PS.WriteU16(c.S1 + 38, (ushort)(c.S0));
	// The table index is the id's low 16 bits times 4, so id 5 reads the word at 0x8018072C.
	c.S0 = c.S0 & 0xFFFF;
	c.S0 = c.S0 << 2;
	c.At = 0x80180000;
	c.At = c.At + c.S0/*AddU32*/;
	c.V0 = PS.ReadU32(c.At + 1816);
	c.V1 = 0x80070000;
	// The source entity is a pointer loaded from a global, not an argument.
	c.V1 = PS.ReadU32(c.V1 - 15432);
	PS.WriteU32(c.S1 + 40, c.V0);
	c.V0 = PS.ReadU16(c.V1 + 0x2);
	PS.WriteU16(c.S1 + 2, (ushort)(c.V0));
	c.V0 = PS.ReadU16(c.V1 + 0x6);
	PS.WriteU16(c.S1 + 6, (ushort)(c.V0));
	c.RA = PS.ReadU32(c.SP + 24);
	c.S1 = PS.ReadU32(c.SP + 20);
	c.S0 = PS.ReadU32(c.SP + 16);
	c.SP = c.SP + 32;
return;
} 
[MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromEntity_no2(CpuContext c, IMemory m) {
            var PS =(PSMemory)m;
	c.SP = c.SP - 32;
	PS.WriteU32(c.SP + 24, c.S2);
	c.S2 = c.A1;
	PS.WriteU32(c.SP + 20, c.S1);
	c.S1 = c.A2;
	PS.WriteU32(c.SP + 16, c.S0);
	c.S0 = c.A0;
	PS.WriteU32(c.SP + 28, c.RA);
	c.A0 = c.S1;
	c.RA = 0x801BAE28;
	DestroyEntity_no2(c, m);
	PS.WriteU16(c.S1 + 38, (ushort)(c.S0));
	c.S0 = c.S0 & 0xFFFF;
	c.S0 = c.S0 << 2;
	c.At = 0x80180000;
	c.At = c.At + c.S0/*AddU32*/;
	c.V0 = PS.ReadU32(c.At + 1816);
	PS.WriteU32(c.S1 + 40, c.V0);
	c.V0 = PS.ReadU16(c.S2 + 0x2);
	PS.WriteU16(c.S1 + 2, (ushort)(c.V0));
	c.V0 = PS.ReadU16(c.S2 + 0x6);
	PS.WriteU16(c.S1 + 6, (ushort)(c.V0));
	c.RA = PS.ReadU32(c.SP + 28);
	c.S2 = PS.ReadU32(c.SP + 24);
	c.S1 = PS.ReadU32(c.SP + 20);
	c.S0 = PS.ReadU32(c.SP + 16);
	c.SP = c.SP + 32;
return;
} 
[MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_no2(CpuContext c, IMemory m) {
            var PS =(PSMemory)m;
	c.V0 = 0x80070000;
	c.V0 = PS.ReadU16(c.V0 + 13274);
	c.V1 = PS.ReadU16(c.A0 + 0x2);
	c.V0 = c.V0 - c.V1/*SubU32*/;
	// Sign-extends the 16-bit difference, so 10 minus 20 gives -10, whose absolute value is 10.
	c.V0 = c.V0 << 16;
	c.V0 = (uint)((int)c.V0 >> 16);
	if ((int)(c.V0) < 0) {
	c.V0 = 0 - c.V0;
	}
	c.V0 = c.V0 << 16;
	c.V0 = (uint)((int)c.V0 >> 16);
	// The horizontal distance must be at most 16, or 0 is returned without checking the vertical
	// distance.
	c.V0 = ((int)c.V0 < 17) ? 1u : 0u;
	if (c.V0 == 0) {
	c.V0 = 0;
	return;
	}
	c.V0 = 0;
	c.V0 = 0x80070000;
	c.V0 = PS.ReadU16(c.V0 + 13278);
	c.V1 = PS.ReadU16(c.A0 + 0x6);
	c.V0 = c.V0 - c.V1/*SubU32*/;
	c.V0 = c.V0 << 16;
	c.V0 = (uint)((int)c.V0 >> 16);
	if ((int)(c.V0) < 0) {
	c.V0 = 0 - c.V0;
	}
	c.V0 = c.V0 << 16;
	c.V0 = (uint)((int)c.V0 >> 16);
	// The vertical distance must be at most 32.
	c.V0 = ((int)c.V0 < 33) ? 1u : 0u;
return;
} 
    }
}
