/*
 * Walks a fixed array of 188-byte records and runs the handler stored at offset 40 of each record
 * whose handler word is nonzero. Before some calls it ticks a 4-bit countdown in the record's
 * flags that rewrites the halfword at offset 22. S0, S1, S2 and RA are saved in a 32-byte stack
 * frame and restored on exit.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_UpdateStageEntities(CpuContext c, IMemory _memory)
        {
            PSMemory m = (PSMemory)(object)_memory;
            
            c.SP -= 32;
            m.WriteU32(c.SP + 20, c.S1);
            // S1 walks the records from 0x800762D8 up to 0x8007EFD8, exclusive; 0x8D00 bytes
            // divided by 188 gives 192 records.
            c.S1 = 0x80070000;
            c.S1 += 0x62D8;
            c.V0 = 0x80080000;
            c.V0 -= 0x1028;
            c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
            m.WriteU32(c.SP + 28, c.RA);
            m.WriteU32(c.SP + 24, c.S2);
            m.WriteU32(c.SP + 16, c.S0);
            if (c.V0 == 0) goto L_80109CF0;
            c.S2 = 0x80180000;
            c.S2 += 0x1040;
            // S0 is S1+72, so each S0-relative offset below is a record offset plus 72: S0-32 is
            // +40 and S0-20 is +52.
            c.S0 = c.S1 + 72;
        Small_2_loop:
            Interrupts.Poll(c, _memory);
            c.V0 = m.ReadU32(c.S0 - 32);
            if (c.V0 == 0) goto L_80109CB8;
            c.V0 = m.ReadU16(c.S0 - 28);
            // A zero halfword at +44 skips the flag checks and goes straight to the handler call.
            if (c.V0 == 0) goto L_80109BA0;
            c.V0 = 0x10000;
            c.V1 = m.ReadU32(c.S0 - 20);
            c.V0 = c.V1 & c.V0;
            // When bit 0x10000 of the flags word is clear, the handler is not called for this
            // record.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 15;
                goto L_80109CB8;
            }
            c.V0 = c.V1 & 15;
            if (c.V0 == 0) goto L_80109BAC;
            // Index into the halfword table at 0x80181040: ((byte at +73) << 1 | bit 0 of the
            // flags) << 1. For example, byte 3 with the bit set gives offset 14.
            c.V0 = m.ReadU8(c.S0 + 1);
            c.V1 = m.ReadU16(c.S0 - 20);
            c.V0 <<= 1;
            c.V1 &= 1;
            c.V0 |= c.V1;
            c.V0 <<= 1;
            c.V0 += c.S2;
            c.V1 = m.ReadU32(c.S0 - 20);
            c.V0 = m.ReadU16(c.V0);
            c.V1 -= 1;
            m.WriteU32(c.S0 - 20, c.V1);
            c.V1 &= 15;
            m.WriteU16(c.S0 - 50, (ushort)c.V0);
            // When the decremented nibble reaches zero, the halfword at +106 replaces +22 and is
            // then cleared.
            if (c.V1 != 0) goto L_80109BAC;
            c.V0 = m.ReadU16(c.S0 + 34);
            m.WriteU16(c.S0 + 34, 0);
            m.WriteU16(c.S0 - 50, (ushort)c.V0);
            goto L_80109BAC;
        L_80109BA0:
            c.V0 = 0x10000;
        L_80109BAC:
            c.V0 = m.ReadU32(c.S0 - 32);
            c.At = 0x80070000;
            // The record address is stored in a global word before the call and also passed in A0.
            m.WriteU32(c.At - 15432, c.S1);
            c.A0 = c.S1;
            c.RA = 0x801A5998;
            Dispatcher.Call(c, _memory, c.V0);
            // After the handler returns, the halfword at +68 and the byte at +72 are cleared.
            m.WriteU16(c.S0 - 4, 0);
            m.WriteU8(c.S0, 0);
        L_80109CB8:
            c.S1 += 188;
            c.V0 = 0x80080000;
            c.V0 -= 0x1028;
            c.V0 = (uint)((c.S1 < c.V0) ? 1 : 0);
            if (c.V0 == 0) goto L_80109CD4;
            c.S0 += 188;
            goto Small_2_loop;
        L_80109CD4:
            c.S0 += 188;
        L_80109CF0:
            c.RA = m.ReadU32(c.SP + 28);
            c.S2 = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32;
            return;
        }       
    }
}
