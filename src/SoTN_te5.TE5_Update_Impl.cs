/*
 * Both methods walk 192 slots of 0xBC bytes, from 0x80075D88 up to 0x8007EA88, in the memory seen
 * through PSMemory. Each slot with a nonzero routine pointer at slot+0x28 is called through
 * Dispatcher.Call, and the slot address is passed in A0. TE5_Update_Impl first counts down 32
 * halfword timers and one word timer. It then filters each slot by its flags word at slot+0x34, by
 * window tests and by global gates. TE5_UpdateStageEntities applies only one global gate. Saved
 * registers are restored before each method returns, and Interrupts.Poll runs on every loop pass.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using IMemory = ZalriVel.Runtime.Memory.IMemory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled
{
public static partial class SoTN_te5
{
[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_Update_Impl(CpuContext c, IMemory m)
{
var ram = (PSMemory)m;
c.SP -= 40u;
c.A0 = 0;
// A2 = 0x801DDD6C is the base of 32 halfword counters, indexed by A0*2.
c.A2 = 0x801E0000;
c.A2 -= 0x2294;
c.A1 = 0xFFFF;
ram.WriteU32(c.SP + 32u, c.RA);
ram.WriteU32(c.SP + 28u, c.S1);
ram.WriteU32(c.SP + 24u, c.S0);
c.V0 = c.A0 << 16;
while (true)
{
// Poll interrupts every iteration to prevent getting stuck
ZalriVel.Runtime.Interrupts.Poll(c, m);
// Shifting A0<<16 arithmetically right by 15 gives the sign-extended index times two, so A0 = 5
// gives 10.
c.V0 = (uint)((int)c.V0 >> 15);

c.V1 = c.V0 + c.A2;
c.V0 = ram.ReadU16(c.V1 + 0);
if (c.V0 == 0)
{
c.V0 = c.A0 + 1;
}
else
{
c.V0 = c.A0 + 1;
c.V0 = ram.ReadU16(c.V1 + 0);
// Adding 0xFFFF and keeping 16 bits decrements by one, so 3 becomes 2. Counters at zero are
// skipped, so they never wrap.
c.V0 = c.V0 + c.A1;
ram.WriteU16(c.V1 + 0, (ushort)(c.V0));
c.V0 = c.A0 + 1;
}
c.A0 = c.V0;
c.V0 = c.A0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V0 = (uint)(((int)c.V0 < 0x20) ? 1 : 0);
if (c.V0 == 0) break;
c.V0 = c.A0 << 16;
}       c.V0 = c.A0 << 16;
c.V1 = 0x80090000;
c.V1 = c.V1 + 0x6ec0;
// The word at 0x80096EC0 counts down, and only the step from 1 to 0 makes the call.
c.V0 = ram.ReadU32(c.V1 + 0);
if (c.V0 == 0)
{
c.V0 = c.V0 - 1;
}
else
{
c.V0 = c.V0 - 1;
if (c.V0 != 0)
{
ram.WriteU32(c.V1 + 0, c.V0);
}
else
{
ram.WriteU32(c.V1 + 0, c.V0);
c.A0 = 0x80090000;
// The routine address is read from 0x8003C6B0, and A0 carries the word at 0x80096EC4.
c.A0 = ram.ReadU32(c.A0 + 0x6ec4);
c.V0 = 0x80040000;
c.V0 = ram.ReadU32(c.V0 - 0x3950);
c.RA = 0x801BD708;
Dispatcher.Call(c, m, c.V0);
}
}
c.S1 = 0x80070000;
c.S1 = c.S1 + 0x5d88;
c.V0 = 0x80080000;
c.V0 = c.V0 - 0x1578;
c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
if (c.V0 == 0)
{
c.S0 = c.S1 + 0x48;
}
else
{
// S0 = slot+0x48, so S0-32 is slot+0x28, S0-20 is slot+0x34, S0-70 is slot+2 and S0-66 is slot+6.
c.S0 = c.S1 + 0x48;
while (true)
{
// Poll interrupts every iteration to prevent getting stuck
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = ram.ReadU32(c.S0 - 32);
if (c.V0 != 0)
{
c.V0 = ram.ReadU16(c.S0 - 28);
// A zero halfword at slot+0x2C skips every test below, but the routine is still called.
if (c.V0 != 0)
{
c.A1 = ram.ReadU32(c.S0 - 20);
// When the sign bit is clear, no window test runs.
if ((int)c.A1 >= 0)
{
c.V0 = 0x2000000;
}
else
{
c.V0 = 0x2000000;
c.V0 = 0x40000000;
c.V0 = c.A1 & c.V0;
c.A0 = ram.ReadU16(c.S0 - 70);
c.V1 = ram.ReadU16(c.S0 - 66);
// Flag 0x40000000 selects margin 0x40 with limits 0x181 and 0x161. Otherwise margin 0x80 is used
// with limits 0x201 and 0x1E1. Adding the margin and masking to 16 bits rejects both sides with
// one unsigned compare, so 0xFFF0 + 0x40 = 0x30 passes.
if (c.V0 == 0)
{
c.V0 = c.A0 + 0x40;
}
else
{
c.V0 = c.A0 + 0x40;
c.V0 = c.V0 & 0xffff;
c.V0 = (uint)((c.V0 < 0x181) ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = c.V1 + 0x40;
goto label_3;
}
c.V0 = c.V1 + 0x40;
c.V0 = c.V0 & 0xffff;
c.V0 = (uint)((c.V0 < 0x161) ? 1 : 0);
if (c.V0 != 0)
{
c.V0 = 0x2000000;
goto label_1;
}
c.V0 = 0x2000000;
goto label_3;
}
c.V0 = c.A0 + 0x80;
c.V0 = c.V0 & 0xffff;
c.V0 = (uint)((c.V0 < 0x201) ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = c.V1 + 0x80;
goto label_3;
}
c.V0 = c.V1 + 0x80;
c.V0 = c.V0 & 0xffff;
c.V0 = (uint)((c.V0 < 0x1e1) ? 1 : 0);
if (c.V0 == 0)
{
c.V0 = 0x2000000;
goto label_3;
}
c.V0 = 0x2000000;
}
// With flag 0x2000000, slot+6 plus the halfword at 0x80072B42 is compared, as signed 16-bit,
// against (halfword at 0x80072B58 << 8) + 0x80. If it is larger, the slot fails. A limit byte of 2
// gives 0x280.
label_1:
c.V0 = c.A1 & c.V0;
if (c.V0 == 0)
{
c.V0 = c.A1 & 0xf;
goto label_4;
}
c.V0 = c.A1 & 0xf;
c.V0 = ram.ReadU16(c.S0 - 66);
c.A0 = 0x80070000;
c.A0 = ram.ReadU16(c.A0 + 0x2b42);
c.V1 = 0x80070000;
c.V1 = ram.ReadU16(c.V1 + 0x2b58);
c.V0 = c.V0 + c.A0;
c.V1 = c.V1 << 8;
c.V1 = c.V1 + 0x80;
c.V0 = c.V0 << 16;
c.V0 = (uint)((int)c.V0 >> 16);
c.V1 = c.V1 << 16;
c.V1 = (uint)((int)c.V1 >> 16);
c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
if (c.V1 == 0)
{
c.V0 = c.A1 & 0xf;
goto label_4;
}
c.V0 = c.A1 & 0xf;
// A failed slot is passed to 0x801C16F0 instead of being updated. S1 advances here, and label_5
// skips label_2's step.
label_3:
c.A0 = c.S1;
c.RA = 0x801BD808;
Dispatcher.Call(c, m, 0x801C16F0);
c.S1 = c.S1 + 0xbc;
goto label_5;
// While the low flag nibble is nonzero, a halfword from 0x80180B64 is copied to slot+0x16. The
// offset is ((byte at slot+0x49) << 1 | flag bit 0) << 1, so byte 3 with the bit set gives 14.
label_4:
if (c.V0 == 0)
{
c.V1 = c.A1 & 1;
}
else
{
c.V1 = c.A1 & 1;
c.V0 = ram.ReadU8(c.S0 + 1);
c.V0 = c.V0 << 1;
c.V0 = c.V0 | c.V1;
c.V0 = c.V0 << 1;
c.V1 = ram.ReadU32(c.S0 - 20);
c.At = 0x80180000;
c.At = c.At + c.V0;
c.V0 = ram.ReadU16(c.At + 0x0b64);
// The nibble is nonzero, so the decrement never borrows into higher flag bits.
c.V1 = c.V1 - 1;
ram.WriteU32(c.S0 - 20, c.V1);
c.V1 = c.V1 & 0xf;
if (c.V1 != 0)
{
ram.WriteU16(c.S0 - 50, (ushort)(c.V0));
}
else
{
ram.WriteU16(c.S0 - 50, (ushort)(c.V0));
c.V0 = ram.ReadU16(c.S0 + 0x22);
ram.WriteU16(c.S0 + 0x22, (ushort)(0));
ram.WriteU16(c.S0 - 50, (ushort)(c.V0));
}
}
// If 0x20000000 is set and 0x10000000 is clear, a slot outside the 0x40 window is skipped without
// any call.
c.V0 = 0x20000000;
c.V0 = c.A1 & c.V0;
if (c.V0 == 0)
{
c.V0 = 0x10000000;
}
else
{
c.V0 = 0x10000000;
c.V0 = c.A1 & c.V0;
if (c.V0 == 0)
{
c.V0 = ram.ReadU16(c.S0 - 70);
c.V0 = c.V0 + 0x40;
c.V0 = c.V0 & 0xffff;
c.V0 = (uint)((c.V0 < 0x181) ? 1 : 0);
if (c.V0 == 0)
{
goto label_2;
}
c.V0 = ram.ReadU16(c.S0 - 66);
c.V0 = c.V0 + 0x40;
c.V0 = c.V0 & 0xffff;
c.V0 = (uint)((c.V0 < 0x161) ? 1 : 0);
if (c.V0 == 0)
{
goto label_2;
}
}
}
// While the signed halfword at slot+0x58 is nonzero, it is decremented, and the slot is skipped
// unless flag 0x100000 is set.
c.V0 = (uint)(short)ram.ReadU16(c.S0 + 16);
if (c.V0 == 0)
{
c.V1 = c.V0;
}
else
{
c.V1 = c.V0;
c.V0 = c.V1 - 1;
ram.WriteU16(c.S0 + 16, (ushort)(c.V0));
c.V0 = 0x00100000;
c.V0 = c.A1 & c.V0;
if (c.V0 == 0)
{
goto label_2;
}
}
// If the word at 0x80096EAC is nonzero, slots without 0x2100 need flag 0x200 and a zero in the low
// two bits of 0x8003C780.
c.V0 = 0x80090000;
c.V0 = ram.ReadU32(c.V0 + 0x6eac);
if (c.V0 == 0)
{
c.V0 = c.A1 & 0x2100;
}
else
{
c.V0 = c.A1 & 0x2100;
if (c.V0 != 0)
{
c.V0 = c.A1 & 0x200;
}
else
{
c.V0 = c.A1 & 0x200;
if (c.V0 == 0)
{
goto label_2;
}
c.V0 = 0x80040000;
c.V0 = ram.ReadU32(c.V0 - 0x3880);
c.V0 = c.V0 & 0x3;
if (c.V0 != 0)
{
goto label_2;
}
}
}
}
c.V0 = ram.ReadU32(c.S0 - 32);
c.At = 0x80070000;
// The current slot address is published at 0x8006C26C before its routine runs.
ram.WriteU32(c.At - 0x3d94, c.S1);
c.A0 = c.S1;
c.RA = 0x801BD928;
Dispatcher.Call(c, m, c.V0);
// After the routine returns, the halfword at slot+0x44 and the byte at slot+0x48 are cleared.
ram.WriteU16(c.S0 - 4, (ushort)(0));
ram.WriteU8(c.S0 + 0, (byte)(0));
}
label_2:
c.S1 = c.S1 + 0xbc;
label_5:
c.V0 = 0x80080000;
c.V0 = c.V0 - 0x1578;
c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
if (c.V0 == 0) break;
c.S0 = c.S0 + 0xbc;
}       c.S0 = c.S0 + 0xbc;
}
c.RA = ram.ReadU32(c.SP + 32u);
c.S1 = ram.ReadU32(c.SP + 28u);
c.S0 = ram.ReadU32(c.SP + 24u);
c.SP += 40u;
return;
}

[MethodImpl(MethodImplOptions.NoInlining)]
public static void TE5_UpdateStageEntities(CpuContext c, IMemory m)
{
var ram = (PSMemory)m;
c.SP -= 32u;
ram.WriteU32(c.SP + 20u, c.S1);
c.S1 = 0x80070000;
c.S1 = c.S1 + 0x5d88;
c.V0 = 0x80080000;
c.V0 = c.V0 - 0x1578;
c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
ram.WriteU32(c.SP + 28u, c.RA);
ram.WriteU32(c.SP + 24u, c.S2);
if (c.V0 == 0)
{
ram.WriteU32(c.SP + 16u, c.S0);
}
else
{
ram.WriteU32(c.SP + 16u, c.S0);
c.S2 = 0x80180000;
c.S2 = c.S2 + 0xb64;
c.S0 = c.S1 + 0x48;
while (true)
{
// Poll interrupts every iteration to prevent getting stuck
ZalriVel.Runtime.Interrupts.Poll(c, m);
c.V0 = ram.ReadU32(c.S0 - 32);
if (c.V0 != 0)
{
c.V0 = ram.ReadU16(c.S0 - 28);
if (c.V0 != 0)
{
// If the word at 0x80096ED0 is nonzero, slots without flag 0x10000 are skipped without a call.
c.V0 = 0x80090000;
c.V0 = ram.ReadU32(c.V0 + 0x6ed0);
if (c.V0 == 0)
{
c.V1 = 0x10000;
}
else
{
c.V1 = 0x10000;
c.V0 = ram.ReadU32(c.S0 - 20);
c.V0 = c.V0 & c.V1;
if (c.V0 == 0)
{
goto label_1;
}
}
c.V0 = ram.ReadU32(c.S0 - 20);
c.V0 = c.V0 & 0xf;
if (c.V0 != 0)
{
c.V0 = ram.ReadU8(c.S0 + 1);
c.V1 = ram.ReadU16(c.S0 - 20);
c.V0 = c.V0 << 1;
c.V1 = c.V1 & 0x1;
c.V0 = c.V0 | c.V1;
c.V0 = c.V0 << 1;
// S2 holds the 0x80180B64 table base, and the index is built the same way as in TE5_Update_Impl.
c.V0 = c.V0 + c.S2;
c.V1 = ram.ReadU32(c.S0 - 20);
c.V0 = ram.ReadU16(c.V0 + 0x0);
c.V1 = c.V1 - 1;
ram.WriteU32(c.S0 - 20, c.V1);
c.V1 = c.V1 & 0xf;
if (c.V1 != 0)
{
ram.WriteU16(c.S0 - 50, (ushort)(c.V0));
}
else
{
ram.WriteU16(c.S0 - 50, (ushort)(c.V0));
c.V0 = ram.ReadU16(c.S0 + 0x22);
ram.WriteU16(c.S0 + 0x22, (ushort)(0));
ram.WriteU16(c.S0 - 50, (ushort)(c.V0));
}
}
}
c.V0 = ram.ReadU32(c.S0 - 32);
c.At = 0x80070000;
ram.WriteU32(c.At - 0x3d94, c.S1);
c.A0 = c.S1;
c.RA = 0x801BDA4C;
Dispatcher.Call(c, m, c.V0);
ram.WriteU16(c.S0 - 4, (ushort)(0));
ram.WriteU8(c.S0 + 0, (byte)(0));
}
label_1:
c.S1 = c.S1 + 0xbc;
c.V0 = 0x80080000;
c.V0 = c.V0 - 0x1578;
c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
if (c.V0 == 0) break;
c.S0 = c.S0 + 0xbc;
}       c.S0 = c.S0 + 0xbc;
}
c.RA = ram.ReadU32(c.SP + 28u);
c.S2 = ram.ReadU32(c.SP + 24u);
c.S1 = ram.ReadU32(c.SP + 20u);
c.S0 = ram.ReadU32(c.SP + 16u);
c.SP += 32u;
return;
}

}
}
