/*
 * Reads one character from a byte string, turns it into a 16-bit code, and gets that character's
 * glyph as 16 rows of 6 bytes from a routine whose address is stored in memory. It then
 * left-aligns and measures the glyph, copies it into a destination buffer, and advances a 16-bit
 * cursor. The inputs are A0 (source pointer), A1 (cursor address), A2 (destination base) and A3
 * (row stride). V0 returns the source pointer moved past the consumed bytes. EntityRelicOrb_no3
 * runs a pre-hook before its implementation.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using Recompiled.Translation;
namespace Recompiled
{
    public static partial class SoTN_no3
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BlitChar_no3(CpuContext c, IMemory m)
        {
var mem = (PSMemory)m;
c.SP -= 0x30;
mem.WriteU32(c.SP + 0x14, c.S1);
c.S1 = c.A0;
mem.WriteU32(c.SP + 0x18, c.S2);
c.S2 = c.A1;
mem.WriteU32(c.SP + 0x20, c.S4);
c.S4 = c.A2;
mem.WriteU32(c.SP + 0x28, c.RA);
mem.WriteU32(c.SP + 0x24, c.S5);
mem.WriteU32(c.SP + 0x1C, c.S3);
mem.WriteU32(c.SP + 0x10, c.S0);
c.A0 = mem.ReadU8(c.S1);
c.S1 += 1;
c.S3 = 0;
c.V0 = c.A0 - 0x61;
c.V0 = (c.V0 < 0x1A) ? 1u : 0;
if (c.V0 == 0) goto Label_11;
c.S5 = c.A3;
c.A0 = c.A0 - 0x7DE0;
goto Label_1;
Label_11:
c.S5 = c.A3;
c.V0 = c.A0 - 0x41;
c.V0 = c.V0 & 0xFFFF;
c.V0 = (c.V0 < 0x1A) ? 1u : 0;
if (c.V0 == 0) goto Label_23;
c.V1 = c.A0 & 0xFFFF;
c.A0 = c.A0 - 0x7DE1;
goto Label_1;
Label_23:
c.V1 = c.A0 & 0xFFFF;
// A lone 0x20 byte becomes code 0x8140 and sets S3 to 2, which enlarges the final cursor advance.
c.V0 = 0x20;
if (c.V1 == c.V0) goto Label_37;
// Any other byte is the high byte of a two-byte code, and the next source byte is the low byte. If
// the result is 0x8140, S3 is also set to 2.
c.V0 = c.A0 << 8;
goto Label_31;
Label_37:
c.V0 = c.A0 << 8;
c.A0 = 0x8140;
goto Label_45;
Label_31:
c.V1 = mem.ReadU8(c.S1);
c.A0 = c.V1 | c.V0;
c.V1 = c.A0 & 0xFFFF;
c.V0 = 0x8140;
if (c.V1 != c.V0) goto Label_49;
c.S1 += 1;
Label_45:
c.S3 = 2;
goto Label_1;
Label_49:
c.S1 += 1;
Label_1:
c.S0 = c.A0 & 0xFFFF;
// Code 0x8168 makes the source pointer skip two more bytes.
c.V0 = 0x8168;
if (c.S0 != c.V0) goto Label_64;
c.A0 = c.S0;
c.S1 += 2;
goto Label_72;
Label_64:
c.A0 = c.S0;
Label_72:
c.V0 = 0x80040000;
c.V0 = mem.ReadU32(c.V0 - 0x3800);
c.A1 = 1;
c.RA = 0x801C7748;
Dispatcher.Call(c, m, c.V0);
c.T1 = c.V0;
c.A0 = c.S0;
c.T2 = 0x8140;
c.V1 = 0x10;
Label_111:
Interrupts.Poll(c, m);
// For every code except 0x8140, while byte 0 of every row is zero, each row shifts left by one
// byte and its last byte is cleared.
if (c.A0 == c.T2) goto Label_113;
c.T0 = 0;
c.A1 = c.T1;
Label_121:
Interrupts.Poll(c, m);
c.V0 = mem.ReadU8(c.A1);
if (c.V0 != 0) goto Label_140;
c.T0 += 1;
c.V0 = (c.T0 < 0x10) ? 1u : 0;
if (c.V0 == 0) goto Label_137;
c.A1 += 6;
goto Label_121;
Label_137:
c.A1 += 6;
Label_140:
if (c.T0 != c.V1) goto Label_113;
c.T0 = 0;
c.A3 = 0;
Label_153:
Interrupts.Poll(c, m);
c.A2 = c.T1 + c.A3;
c.A1 = 0;
Label_163:
Interrupts.Poll(c, m);
c.V0 = mem.ReadU8(c.A2 + 0x1);
c.A1 += 1;
mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
c.V0 = (c.A1 < 5) ? 1u : 0;
if (c.V0 == 0) goto Label_188;
c.A2 += 1;
goto Label_163;
Label_188:
c.A2 += 1;
mem.WriteU8(c.A2 + 0x0, (byte)(0));
c.T0 += 1;
c.V0 = (c.T0 < 0x10) ? 1u : 0;
if (c.V0 == 0) goto Label_200;
c.A3 += 6;
goto Label_153;
Label_200:
c.A3 += 6;
goto Label_111;
Label_113:
c.T0 = 0;
c.A0 = 0;
c.A2 = 0;
Label_212:
Interrupts.Poll(c, m);
c.A1 = 0;
c.V1 = c.A2;
c.V0 = c.V1 + c.A1;
Label_220:
Interrupts.Poll(c, m);
c.V0 = c.T1 + c.V0;
c.V0 = mem.ReadU8(c.V0);
if (c.V0 == 0) goto Label_237;
c.V0 = (c.A0 < c.A1) ? 1u : 0;
if (c.V0 == 0) goto Label_234;
c.A0 = c.A1;
goto Label_234;
Label_237:
c.V0 = (c.A0 < c.A1) ? 1u : 0;
Label_234:
c.A1 += 1;
c.V0 = (c.A1 < 6) ? 1u : 0;
if (c.V0 == 0) goto Label_260;
c.V0 = c.V1 + c.A1;
goto Label_220;
Label_260:
c.V0 = c.V1 + c.A1;
c.T0 += 1;
c.V0 = (c.T0 < 0x10) ? 1u : 0;
if (c.V0 == 0) goto Label_285;
c.A2 += 6;
goto Label_212;
Label_285:
c.A2 += 6;
// The width is that column plus 2 if any row has bits 0xF0 set there, otherwise plus 1, capped at
// 6. For example, column 2 with those bits gives 4.
c.T0 = 0;
c.V1 = c.A0;
Label_286:
Interrupts.Poll(c, m);
c.V0 = c.T1 + c.V1;
c.V0 = mem.ReadU8(c.V0);
c.V0 = c.V0 & 0xF0;
if (c.V0 == 0) goto Label_294;
c.V0 = 0x10;
goto Label_300;
Label_294:
c.V0 = 0x10;
c.T0 += 1;
c.V0 = (c.T0 < 0x10) ? 1u : 0;
if (c.V0 == 0) goto Label_306;
c.V1 += 6;
goto Label_286;
Label_306:
c.V1 += 6;
c.V0 = 0x10;
Label_300:
if (c.T0 == c.V0) goto Label_308;
c.V0 = (c.A0 < 6) ? 1u : 0;
c.A0 += 1;
c.V0 = (c.A0 < 6) ? 1u : 0;
goto Label_315;
Label_308:
c.V0 = (c.A0 < 6) ? 1u : 0;
Label_315:
if (c.V0 == 0) goto Label_318;
c.T0 = 0;
c.A0 += 1;
goto Label_321;
Label_318:
c.T0 = 0;
Label_321:
c.A3 = c.S5 & 0xFFFF;
c.A1 = 0;
Label_324:
Interrupts.Poll(c, m);
c.V1 = mem.ReadU8(c.T1 + 0x0);
c.T1 += 1;
c.V0 = mem.ReadU16(c.S2 + 0x0);
c.T0 += 1;
c.V0 = c.V0 + c.A1;
c.A2 = c.S4 + c.V0;
mem.WriteU8(c.A2 + 0x0, (byte)(c.V1));
c.A2 += 1;
c.V0 = mem.ReadU8(c.T1 + 0x0);
c.T1 += 1;
c.A1 = c.A1 + c.A3;
mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
c.A2 += 1;
c.V0 = mem.ReadU8(c.T1 + 0x0);
c.T1 += 1;
mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
c.A2 += 1;
c.V0 = mem.ReadU8(c.T1 + 0x0);
c.T1 += 1;
mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
c.A2 += 1;
c.V0 = mem.ReadU8(c.T1 + 0x0);
c.T1 += 1;
mem.WriteU8(c.A2 + 0x0, (byte)(c.V0));
c.V0 = mem.ReadU8(c.T1 + 0x0);
mem.WriteU8(c.A2 + 0x1, (byte)(c.V0));
c.V0 = (c.T0 < 0x10) ? 1u : 0;
if (c.V0 == 0) goto Label_415;
c.T1 += 1;
goto Label_324;
Label_415:
c.T1 += 1;
// The cursor grows by the width plus S3.
c.V0 = c.S1;
c.V1 = mem.ReadU16(c.S2 + 0x0);
c.A0 = c.A0 + c.S3;
c.V1 = c.V1 + c.A0;
mem.WriteU16(c.S2 + 0x0, (ushort)(c.V1));
c.RA = mem.ReadU32(c.SP + 0x28);
c.S5 = mem.ReadU32(c.SP + 0x24);
c.S4 = mem.ReadU32(c.SP + 0x20);
c.S3 = mem.ReadU32(c.SP + 0x1C);
c.S2 = mem.ReadU32(c.SP + 0x18);
c.S1 = mem.ReadU32(c.SP + 0x14);
c.S0 = mem.ReadU32(c.SP + 0x10);
c.SP += 0x30;
return;
        }

        /// <summary>
        /// If the pre-hook returns false, the implementation is skipped.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityRelicOrb_no3(CpuContext c, IMemory m)
        {
            if (!PreHook.Run(ScriptFunctions_no3.EntityRelicOrb_no3, c, m)) return;
            EntityRelicOrb_no3_Impl(c, m);
        }
    }
}
