using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_rbo5
{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BottomCornerText_rbo5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 96u;
            mem.WriteU32(c.SP + 84u, c.S1);
            c.S1 = c.A1;
            c.A1 = c.SP + 16u;
            mem.WriteU32(c.SP + 80u, c.S0);
            c.S0 = 0u;
            c.T5 = 0u;
            c.V0 = 63u;
            mem.WriteU32(c.SP + 88u, c.RA);
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Clears 64 bytes, SP+16 through SP+79, stopping just below the saved S0. Bytes
                // after the copied text stay 0.
                mem.WriteU8(c.A1, (byte)0u);
                c.V0 = c.V0 - 1u;
                if ((int)c.V0 < 0) break;
                c.A1 = c.A1 + 1u;
            }
            c.A1 = c.A1 + 1u;
            c.A1 = c.SP + 16u;
            c.V0 = 255u;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // A byte of 0xFF escapes the next byte. 0xFF then 0 ends the copy. 0xFF then any
                // other byte copies that byte, so 0xFF itself can be stored as 0xFF 0xFF. A lone 0
                // does not end the string.
                c.V1 = mem.ReadU8(c.A0);
                if(c.V1 != c.V0) {
                    c.A0 = c.A0 + 1u;
                } else {
                    c.A0 = c.A0 + 1u;
                    c.V1 = mem.ReadU8(c.A0);
                    if(c.V1 == 0u) {
                        c.A0 = c.A0 + 1u;
                        break;
                    }
                    c.A0 = c.A0 + 1u;
                }
                mem.WriteU8(c.A1, (byte)c.V1);
                // A stored 0 adds a 4-pixel gap and uses no glyph. Every other byte adds 8 pixels
                // and one glyph. For example, 'A','B',0,'C',0xFF,0 gives width 28 and 3 glyphs.
                if(c.V1 == 0u) {
                    c.A1 = c.A1 + 1u;
                    c.S0 = c.S0 + 4u;
                } else {
                    c.A1 = c.A1 + 1u;
                    c.T5 = c.T5 + 1u;
                    c.S0 = c.S0 + 8u;
                }
            }
            c.A1 = c.T5 & 65535u;
            c.A0 = 6u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            // Asks for four more primitives than there are glyphs. The first four in the list form
            // the box and its end pieces, and each nonzero buffer byte uses one primitive after
            // that.
            c.A1 = c.A1 + 4u;
            c.RA = 2149320404u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            c.At = 2148073472u;
            mem.WriteU32(c.At + 29716u, c.V1);
            // An index of -1 means no primitives were given. The -1 is still stored at 0x80097414,
            // but nothing is drawn and 304 is not written to 0x80097410.
            if(c.V1 == c.V0) {
                c.V0 = c.V1 << 1;
            } else {
                // The index is scaled by 52, the size of one primitive slot, from base 0x80086FEC.
                // Index 3 gives 0x80086FEC + 156.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.T4 = c.V0 + c.V1;
                c.V0 = 3u;
                mem.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = c.S1 & 255u;
                mem.WriteU8(c.T4 + 40u, (byte)0u);
                mem.WriteU8(c.T4 + 28u, (byte)0u);
                mem.WriteU8(c.T4 + 16u, (byte)0u);
                mem.WriteU8(c.T4 + 4u, (byte)0u);
                mem.WriteU8(c.T4 + 41u, (byte)0u);
                mem.WriteU8(c.T4 + 29u, (byte)0u);
                mem.WriteU8(c.T4 + 17u, (byte)0u);
                mem.WriteU8(c.T4 + 5u, (byte)0u);
                mem.WriteU8(c.T4 + 42u, (byte)0u);
                mem.WriteU8(c.T4 + 30u, (byte)0u);
                mem.WriteU8(c.T4 + 18u, (byte)0u);
                if(c.V0 == 0u) {
                    mem.WriteU8(c.T4 + 6u, (byte)0u);
                    c.V0 = 95u;
                    mem.WriteU8(c.T4 + 17u, (byte)c.V0);
                    mem.WriteU8(c.T4 + 5u, (byte)c.V0);
                } else {
                    mem.WriteU8(c.T4 + 6u, (byte)0u);
                    c.V0 = 175u;
                    mem.WriteU8(c.T4 + 18u, (byte)c.V0);
                    mem.WriteU8(c.T4 + 6u, (byte)c.V0);
                }
                c.V0 = c.S1 & 255u;
                // When the low byte of the A1 flag is 0, the text is right-aligned so its end sits
                // at x=212. For a width of 28, the left edge is 184. Otherwise the left edge is
                // x=7 and the width grows by 4.
                if(c.V0 == 0u) {
                    c.T5 = 7u;
                    c.V0 = 212u;
                    c.T5 = c.V0 - c.S0;
                } else {
                    c.T5 = 7u;
                    c.S0 = c.S0 + 4u;
                }
                c.V1 = c.T5 + c.S0;
                c.V0 = c.V1 + 32u;
                c.T2 = c.T5 + 10u;
                c.T3 = c.V1 + 24u;
                mem.WriteU16(c.T4 + 44u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 20u, (ushort)c.V0);
                c.V0 = 208u;
                mem.WriteU16(c.T4 + 22u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 223u;
                mem.WriteU16(c.T4 + 46u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 494u;
                mem.WriteU16(c.T4 + 38u, (ushort)c.V0);
                c.V0 = 17u;
                c.A1 = 31u;
                c.A0 = 407u;
                mem.WriteU16(c.T4 + 50u, (ushort)c.V0);
                c.V0 = c.T5 - 6u;
                c.T1 = 203u;
                c.T0 = 16u;
                c.A2 = 24u;
                c.A3 = 495u;
                mem.WriteU16(c.T4 + 32u, (ushort)c.T5);
                mem.WriteU16(c.T4 + 8u, (ushort)c.T5);
                // Glyphs start 16 pixels right of the box's left edge.
                c.T5 = c.T5 + 16u;
                // Word 0 of each primitive holds the address of the next one.
                c.T4 = mem.ReadU32(c.T4 + 0u);
                c.V1 = c.V1 + 22u;
                mem.WriteU16(c.T4 + 8u, (ushort)c.V0);
                c.V0 = 128u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.T1);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)0u);
                mem.WriteU8(c.T4 + 24u, (byte)c.T0);
                mem.WriteU8(c.T4 + 25u, (byte)c.A2);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0u);
                c.T4 = mem.ReadU32(c.T4 + 0u);
                c.V0 = 168u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 8u, (ushort)c.V1);
                mem.WriteU16(c.T4 + 10u, (ushort)c.T1);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)0u);
                mem.WriteU8(c.T4 + 24u, (byte)c.T0);
                mem.WriteU8(c.T4 + 25u, (byte)c.A2);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0u);
                c.T4 = mem.ReadU32(c.T4 + 0u);
                c.V0 = 4u;
                mem.WriteU8(c.T4 + 7u, (byte)c.V0);
                c.V0 = 205u;
                mem.WriteU16(c.T4 + 22u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 10u, (ushort)c.V0);
                c.V0 = 225u;
                mem.WriteU16(c.T4 + 46u, (ushort)c.V0);
                mem.WriteU16(c.T4 + 34u, (ushort)c.V0);
                c.V0 = 152u;
                mem.WriteU8(c.T4 + 36u, (byte)c.V0);
                mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                c.V0 = 156u;
                mem.WriteU8(c.T4 + 48u, (byte)c.V0);
                mem.WriteU8(c.T4 + 24u, (byte)c.V0);
                c.V0 = 2u;
                mem.WriteU8(c.T4 + 25u, (byte)c.V0);
                mem.WriteU8(c.T4 + 13u, (byte)c.V0);
                c.V0 = 22u;
                mem.WriteU16(c.T4 + 26u, (ushort)c.A1);
                mem.WriteU16(c.T4 + 14u, (ushort)c.A0);
                mem.WriteU16(c.T4 + 32u, (ushort)c.T2);
                mem.WriteU16(c.T4 + 8u, (ushort)c.T2);
                mem.WriteU16(c.T4 + 44u, (ushort)c.T3);
                mem.WriteU16(c.T4 + 20u, (ushort)c.T3);
                mem.WriteU8(c.T4 + 49u, (byte)c.V0);
                mem.WriteU8(c.T4 + 37u, (byte)c.V0);
                mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                mem.WriteU16(c.T4 + 50u, (ushort)0u);
                c.T4 = mem.ReadU32(c.T4 + 0u);
                if(c.T4 == 0u) {
                    c.A1 = c.SP + 16u;
                } else {
                    c.A1 = c.SP + 16u;
                    c.T1 = 30u;
                    c.T0 = 406u;
                    c.A0 = 8u;
                    c.A3 = 496u;
                    c.A2 = 212u;
                    // This loop is driven by the primitive links, not by the buffer. It stops at a
                    // zero link, so the glyph count from the copy loop must match the primitives
                    // left after the first four.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = mem.ReadU8(c.A1);
                        if(c.V1 == 0u) {
                            c.A1 = c.A1 + 1u;
                            c.T5 = c.T5 + 4u;
                        } else {
                            c.A1 = c.A1 + 1u;
                            mem.WriteU16(c.T4 + 8u, (ushort)c.T5);
                            // A glyph's texture cell comes from its code: the low nibble times 8
                            // gives u, and the high nibble times 8 gives v. Code 0x4A gives u=80,
                            // v=32.
                            c.V0 = c.V1 & 15u;
                            c.V0 = c.V0 << 3;
                            mem.WriteU8(c.T4 + 12u, (byte)c.V0);
                            c.V0 = c.V1 & 240u;
                            c.V0 = (uint)((int)c.V0 >> 1);
                            mem.WriteU16(c.T4 + 26u, (ushort)c.T1);
                            mem.WriteU16(c.T4 + 14u, (ushort)c.T0);
                            mem.WriteU8(c.T4 + 13u, (byte)c.V0);
                            mem.WriteU8(c.T4 + 25u, (byte)c.A0);
                            mem.WriteU8(c.T4 + 24u, (byte)c.A0);
                            mem.WriteU16(c.T4 + 38u, (ushort)c.A3);
                            mem.WriteU16(c.T4 + 50u, (ushort)0u);
                            mem.WriteU16(c.T4 + 10u, (ushort)c.A2);
                            c.T4 = mem.ReadU32(c.T4 + 0u);
                            c.T5 = c.T5 + 8u;
                        }
                    } while(c.T4 != 0u);
                }
                c.V0 = 304u;
                c.At = 2148073472u;
                mem.WriteU32(c.At + 29712u, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 88u);
            c.S1 = mem.ReadU32(c.SP + 84u);
            c.S0 = mem.ReadU32(c.SP + 80u);
            c.SP = c.SP + 96u;
            return;
        }

#if false // Left out of the build (see README): needs func_8010E570_rbo5, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C096C(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 25304u;
            c.At = 2147942400u;
            mem.WriteU32(c.At - 15432u, c.V0);
            c.V0 = 4294934529u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25388u, (ushort)c.V0);
            c.V0 = 8u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25394u, (ushort)c.V0);
            c.V0 = 2148073472u;
            c.V0 = mem.ReadU16(c.V0 + 29704u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25306u);
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 + 13274u);
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 40u, c.RA);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 28u, c.S3);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.At = 2148073472u;
            mem.WriteU8(c.At + 32375u, (byte)0u);
            // Offset +36 gets the halfword at 0x80097408 plus 8.
            c.V0 = c.V0 + 8u;
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25340u, (ushort)c.V0);
            // Offset +20 of the entity at 0x800762D8 becomes 1 when its signed halfword at +2 is
            // not less than the one at 0x800733DA, and 0 otherwise.
            if(c.V1 == 0u) {
                c.V0 = 1u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25324u, (ushort)c.V0);
                c.A0 = 244u;
            } else {
                c.V0 = 1u;
                c.At = 2147942400u;
                mem.WriteU16(c.At + 25324u, (ushort)0u);
                c.A0 = 244u;
            }
            c.V1 = 2149384192u;
            c.V1 = c.V1 + 16368u;
            c.S2 = 0u;
            c.V0 = 33280u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25326u, (ushort)c.V0);
            c.V0 = 256u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25330u, (ushort)c.V0);
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25332u, (ushort)c.V0);
            c.V0 = 406847488u;
            c.At = 2147942400u;
            mem.WriteU8(c.At + 25328u, (byte)0u);
            c.At = 2147942400u;
            mem.WriteU32(c.At + 25356u, c.V0);
            // Clears 244 words (976 bytes) from 0x801D3FF0 up to 0x801D43C0.
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU32(c.V1 + 0u, 0u);
                c.S2 = c.S2 + 1u;
                c.V0 = (uint)((int)c.S2 < (int)c.A0 ? 1 : 0);
                if(c.V0 == 0u) break;
                c.V1 = c.V1 + 4u;
            }
            c.V1 = c.V1 + 4u;
            c.V0 = 1u;
            c.At = 2149384192u;
            // Both words lie inside the block just cleared, so they must be written after the
            // clearing loop.
            mem.WriteU32(c.At + 17220u, c.V0);
            c.At = 2149384192u;
            mem.WriteU32(c.At + 17216u, c.V0);
            c.A0 = 0u;
            c.RA = 2149321336u;
            func_8010E570_rbo5(c, m);
            c.S1 = 2147942400u;
            c.S1 = c.S1 + 25492u;
            c.S2 = 0u;
            c.S5 = 4294934529u;
            c.S4 = 33280u;
            c.S3 = 134217728u;
            // Three entities 188 bytes apart follow the one at 0x800762D8. Fields +84 and +90
            // match that entity's, so the numbers 9 to 11 continue the 8 stored there.
            c.S0 = c.S1 + 52u;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S1;
                c.RA = 2149321372u;
                // The field writes for each entity follow this call, so the call cannot overwrite
                // them.
                DestroyEntity_rbo5(c, m);
                c.V0 = c.S2 + 9u;
                c.S2 = c.S2 + 1u;
                mem.WriteU16(c.S0 + 32u, (ushort)c.S5);
                mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
                mem.WriteU16(c.S0 - 30u, (ushort)c.S4);
                mem.WriteU32(c.S0 + 0u, c.S3);
                c.S0 = c.S0 + 188u;
                c.V0 = (uint)((int)c.S2 < 3 ? 1 : 0);
                if(c.V0 == 0u) break;
                c.S1 = c.S1 + 188u;
            }
            c.S1 = c.S1 + 188u;
            c.A0 = 1u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 6u;
            c.RA = 2149321436u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The returned index is scaled by 52 from 0x80086FEC, as in BottomCornerText_rbo5.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.A0 = c.V1 + c.A0;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 25592u, c.V0);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 25544u);
            c.V1 = 8388608u;
            // This must come after the entity loop, which stored 0x08000000 at this word. The
            // result is 0x08800000.
            c.V0 = c.V0 | c.V1;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 25544u, c.V0);
            if(c.A0 == 0u) {
                c.V0 = 10u;
            } else {
                c.V0 = 10u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // Stores 10 at +50 of every primitive in the returned chain.
                    mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                    c.A0 = mem.ReadU32(c.A0 + 0u);
                } while(c.A0 != 0u);
            }
            c.S2 = 0u;
            c.S3 = 2149384192u;
            c.S3 = c.S3 + 14056u;
            while(true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.RA = 2149321556u;
                SoTN_main.rand(c, m);
                // The angle falls in 256..1279 and the magnitude (S1) in 256..511.
                c.S0 = c.V0 & 1023u;
                c.S0 = c.S0 + 256u;
                c.RA = 2149321568u;
                SoTN_main.rand(c, m);
                c.A0 = c.S0;
                c.S1 = c.V0 & 255u;
                c.S1 = c.S1 + 256u;
                c.RA = 2149321584u;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                long mlt_rbo5_t001 =
(long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)mlt_rbo5_t001;
                c.HI = (uint)(mlt_rbo5_t001 >> 32);
                c.A0 = c.S0;
                c.V0 = c.LO;
                // Only the low 32 bits of the product are kept. With rcos returning 2048 and
                // S1=300: 2048<<4 = 32768, times 300 is 9830400, and >>8 gives 38400.
                c.V0 = (uint)((int)c.V0 >> 8);
                mem.WriteU32(c.S3 + 0u, c.V0);
                c.RA = 2149321612u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4;
                long mlt_rbo5_t002 =
(long)(int)c.V0 * (long)(int)c.S1;
                c.LO = (uint)mlt_rbo5_t002;
                c.HI = (uint)(mlt_rbo5_t002 >> 32);
                c.V1 = c.S2 << 2;
                c.S2 = c.S2 + 1u;
                c.V0 = c.LO;
                // Shifted by 7 instead of 8 and negated, so the same inputs give -76800. This
                // table starts 128 bytes (32 words) after the first, so the two never overlap.
                c.V0 = (uint)((int)c.V0 >> 7);
                c.V0 = 0u - c.V0;
                c.At = 2149384192u;
                c.At = c.At + c.V1;
                mem.WriteU32(c.At + 14184u, c.V0);
                c.V0 = (uint)((int)c.S2 < 32 ? 1 : 0);
                if(c.V0 == 0u) break;
                c.S3 = c.S3 + 4u;
            }
            c.S3 = c.S3 + 4u;
            c.A0 = 18u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14272u);
            c.A1 = 2u;
            c.RA = 2149321688u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m, c.V0);
            c.RA = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
            return;
        }
#endif
}
