/*
 * Runs one update pass over entity records of 0xBC bytes in slots 0x44 to 0x8F, then handles a
 * byte countdown and a debug display. For each record with a nonzero u16 at +0x26, that value
 * picks a function pointer from a word table, and the function is called with the record's address
 * in A0. A global word at 0x8001C3B8 holds the current record's address. It is set before the
 * loop, read back after each call, and advanced by 0xBC per slot. The second method claims a free
 * record and fills it from a source record and a packed parameter word.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    public static partial class SoTN_rbo5 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C9624(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
    
            c.SP = c.SP - 32;
            c.V0 = 0x80020000;
            c.V0 = c.V0 + 0x65C8;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.V0;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = 0x44;
            a.WriteU32(c.SP + 24, c.RA);
            c.At = 0x80020000;
            a.WriteU32(c.At - 0x3C48, c.V0);
          L_801C967C:
            Interrupts.Poll(c, m);
            c.V0 = 0x10;
            if (c.S1 == c.V0) {
                c.V0 = a.ReadU16(c.S0 + 0x26);
                if (c.V0 != 0x0) {
                    // Table entries are 4-byte words, so the index is shifted left by 2: index 3
                    // reads the word at 0x8018145C + 12.
                    c.V0 = c.V0 << 2;
                    goto L_801C96C4;
                }
                c.V0 = c.V0 << 2;
                c.At = 0x801D0000;
                a.WriteU16(c.At + 0x4388, 0x0);
            }
            c.V0 = a.ReadU16(c.S0 + 0x26);
            if (c.V0 == 0x0) {
                c.V0 = c.V0 << 2;
                goto L_801C9818;
            }
            c.V0 = c.V0 << 2;
          L_801C96C4:
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 0x145C);
            c.A0 = c.S0;
            c.RA = 0x801C9698;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = 0x80020000;
            // The record pointer is reread from the global word, so the checks below act on
            // whatever that word holds after the call.
            c.S0 = a.ReadU32(c.S0 - 0x3C48);
            c.V0 = a.ReadU16(c.S0 + 0x26);
            if (c.V0 == 0x0) {
                c.V1 = 0x10000000;
            } else {
                c.V1 = 0x10000000;
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0x0) {
                    // Adding 0x20 and masking to 16 bits maps the signed X range -0x20..0x120 onto
                    // 0..0x140, so one compare tests both edges. Y uses 0x10 and 0x110 the same
                    // way. X 0xFFF0 (-16) becomes 0x10 and passes; X 0x130 becomes 0x150 and
                    // fails.
                    c.V0 = a.ReadU16(c.S0 + 0x2);
                    c.V0 = c.V0 + 0x20;
                    c.V0 = c.V0 & 0xFFFF;
                    c.V0 = (uint)((int)c.V0 < 0x141 ? 1 : 0);
                    if (c.V0 != 0x0) {
                        c.V0 = a.ReadU16(c.S0 + 0x6);
                        c.V0 = c.V0 + 0x10;
                        c.V0 = c.V0 & 0xFFFF;
                        c.V0 = (uint)((int)c.V0 < 0x111 ? 1 : 0);
                        if (c.V0 != 0x0) {
                            goto L_801C96E4;
                        }
                    }
                    // This is reached when bit 0x10000000 is clear and the position is out of
                    // range. The record is cleared and the loop moves on without setting its flag.
                    c.A0 = c.S0;
                    c.RA = 0x801C9708;
                    DestroyEntity_rbo5(c, m);
                    c.S1 = c.S1 + 1;
                    goto L_801C9820;
                }
              L_801C96E4:
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.V1 = 0x20000000;
                c.V0 = c.V0 & c.V1;
                if (c.V0 != 0x0) {
                    // With bit 0x20000000 set, RBO5_UpdateAnim runs with A0 = 0 and A1 =
                    // 0x801813F8.
                    c.A1 = 0x80180000;
                    c.A1 = c.A1 + 0x13F8;
                    c.A0 = 0x0;
                    c.RA = 0x801C9734;
                    RBO5_UpdateAnim(c, m);
                }
                // Records that stay active get bit 0x01000000 set in their +0x34 word.
                c.V0 = a.ReadU32(c.S0 + 0x34);
                c.V1 = 0x1000000;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 0x34, c.V0);
            }
          L_801C9818:
            c.S1 = c.S1 + 1;
          L_801C9820:
            c.V0 = 0x80020000;
            c.V0 = a.ReadU32(c.V0 - 0x3C48);
            c.V0 = c.V0 + 0xBC;
            c.At = 0x80020000;
            a.WriteU32(c.At - 0x3C48, c.V0);
            // The loop ends once S1 reaches 0x90, which covers 76 slots.
            c.V0 = (uint)((int)c.S1 < 0x90 ? 1 : 0);
            if (c.V0 == 0x0) {
                goto L_801C9850;
            }
            c.S0 = c.S0 + 0xBC;
            goto L_801C967C;
          L_801C9850:
            c.S0 = c.S0 + 0xBC;
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU8(c.V0 + 0x3324);
            if (c.V0 == 0x0) {
                c.V0 = c.V0 + 0xFF;
                goto L_801C9924;
            }
            // The byte is decremented only when it is nonzero. The sum's low bit equals the new
            // byte's low bit. A step from 4 to 3 therefore makes the call, while a step from 5 to
            // 4 does not.
            c.V0 = c.V0 + 0xFF;
            c.At = 0x801D0000;
            a.WriteU8(c.At + 0x3324, (byte)c.V0);
            c.V0 = c.V0 & 0x1;
            if (c.V0 == 0x0) {
                goto L_801C9924;
            }
            // The pointer at 0x8003C7E8 is called with 1 in A0 and the bytes at 0x801D3328,
            // 0x801D332C and 0x801D3330 in A1 to A3.
            c.A1 = 0x801D0000;
            c.A1 = a.ReadU8(c.A1 + 0x3328);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3818);
            c.A2 = 0x801D0000;
            c.A2 = a.ReadU8(c.A2 + 0x332C);
            c.A3 = 0x801D0000;
            c.A3 = a.ReadU8(c.A3 + 0x3330);
            c.A0 = 0x1;
            c.RA = 0x801C97BC;
            Dispatcher.Call(c, m, c.V0);
          L_801C9924:
            c.V0 = 0x801D0000;
            c.V0 = a.ReadU32(c.V0 + 0x434C);
            c.V1 = 0xC0000;
            // If bit 0x40000 or 0x80000 is set, the string at 0x801B2FF4 is printed and the u16 at
            // +0x3C is zeroed in each record of slots 0x44 to 0x8F.
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0x0) {
                c.A0 = 0x801B0000;
                c.A0 = c.A0 + 0x2FF4;
                c.S1 = 0x44;
                c.RA = 0x801C97E4;
                SoTN_main.FntPrint(c, m);
                c.S0 = 0x80020000;
                c.S0 = c.S0 + 0x65C8;
              L_801C99AC:
                Interrupts.Poll(c, m);
                a.WriteU16(c.S0 + 0x3C, 0x0);
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 0x90 ? 1 : 0);
                c.S0 = c.S0 + 0xBC;
                if (c.V0 != 0x0) {
                    goto L_801C99AC;
                }
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Takes a source record in A0 and a parameter word in A1. It returns the new record in V0,
        /// set at the copy step and left unchanged afterwards. It returns 0 when
        /// GetFreeEntity_rbo5, called with 0x44 and 0x50, yields none.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntFactoryFromEntity_rbo5(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
    
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A1;
            c.A0 = 0x44;
            c.A1 = 0x50;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x801C9840;
            GetFreeEntity_rbo5(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0x0) {
                c.V0 = 0x0;
                goto L_801C9AE8;
            }
            c.V0 = 0x0;
            c.A0 = c.S0;
            c.RA = 0x801C9854;
            // The claimed record is cleared first. It then gets update index 1, so the update pass
            // will dispatch it, and the source's address at +0x8C.
            DestroyEntity_rbo5(c, m);
            c.V0 = 0x1;
            a.WriteU16(c.S0 + 0x26, (ushort)c.V0);
            a.WriteU32(c.S0 + 0x8C, c.S1);
            // The words at +0x0 and +0x4 and the u16s at +0x14 and +0x24 are copied from the
            // source.
            c.V0 = a.ReadU32(c.S1);
            a.WriteU32(c.S0 + 0x0, c.V0);
            c.V0 = a.ReadU32(c.S1 + 0x4);
            a.WriteU32(c.S0 + 0x4, c.V0);
            c.V1 = a.ReadU16(c.S1 + 0x14);
            c.V0 = c.S0;
            a.WriteU16(c.V0 + 0x14, (ushort)c.V1);
            c.A0 = a.ReadU16(c.S1 + 0x24);
            // The low 12 bits of the parameter go to +0x30, and bits 16 to 23 go to the high byte
            // of +0xA0. For 0x12345678 this stores 0x678 and 0x3400.
            c.V1 = c.S2 & 0xFFF;
            a.WriteU16(c.V0 + 0x30, (ushort)c.V1);
            c.V1 = c.S2 >> 8;
            c.V1 = c.V1 & 0xFF00;
            a.WriteU16(c.V0 + 0xA0, (ushort)c.V1);
            a.WriteU16(c.V0 + 0x24, (ushort)c.A0);
          L_801C9AE8:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
