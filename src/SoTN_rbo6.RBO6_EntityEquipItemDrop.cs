using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo6
    {
        #if UNSAFE
        #if NO_INLINING
        [MethodImpl(MethodImplOptions.NoInlining)]
        #endif
        #endif
        public static void RBO6_EntityEquipItemDrop(CpuContext c, IMemory m)
        {
            PSMemory x = (PSMemory)m;
            c.SP = c.SP + unchecked((uint)-96);
            x.WriteU32(c.SP + 0x0040, c.S0);
            c.S0 = c.A0;
            x.WriteU32(c.SP + 0x0058, c.RA);
            x.WriteU32(c.SP + 0x0054, c.S5);
            x.WriteU32(c.SP + 0x0050, c.S4);
            x.WriteU32(c.SP + 0x004C, c.S3);
            x.WriteU32(c.SP + 0x0048, c.S2);
            x.WriteU32(c.SP + 0x0044, c.S1);
            c.V1 = x.ReadU16(c.S0 + 0x0030);
            c.V0 = x.ReadU16(c.S0 + 0x002C);
            c.V0 = c.V0 + unchecked((uint)-2);
            c.V0 = ((c.V0 < 0x00000003) ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.S2 = c.V1 & 0x00007FFF;
            }
            else
            {
                c.S2 = c.V1 & 0x00007FFF;
                c.V0 = x.ReadU8(c.S0 + 0x0048);
                if (c.V0 == 0)
                {
                    c.V0 = 5;
                }
                else
                {
                    c.V0 = 5;
                    x.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
                }
            }
            c.V1 = x.ReadU16(c.S0 + 0x002C);
            c.V0 = ((c.V1 < 0x00000006) ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At = c.At + c.V0;
                c.V0 = x.ReadU32(c.At - 12268);
                uint ras = c.V0;
                if (ras <= 0x801AB008)
                {
                    if (ras == 0x801AAD88) goto L_801AAD88;
                    if (ras == 0x801AADE0) goto L_801AADE0;
                    if (ras == 0x801AB008) goto L_801AB008;
                }
                else
                {
                    if (ras == 0x801AB0EC) goto L_801AB0EC;
                    if (ras == 0x801AB158) goto L_801AB158;
                    if (ras == 0x801AB1C8) goto L_801AB1C8;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
                L_801AAD88:
                c.V0 = 0x80040000;
                c.V0 = x.ReadU32(c.V0 - 13920);
                if (c.V0 == 0)
                {
                    c.A0 = 0;
                }
                else
                {
                    c.A0 = 0;
                    c.V0 = 0x801B0000;
                    c.V0 = c.V0 - 23820;
                    x.WriteU32(c.S0 + 0x0028, c.V0);
                    c.V0 = 3;
                    x.WriteU16(c.S0 + 0x0030, (ushort)0);
                    x.WriteU16(c.S0 + 0x0026, (ushort)c.V0);
                    c.RA = 0x801AADB8;
                    Dispatcher.Call(c, m, 0x801A9514);
                    c.A0 = c.S0;
                    c.RA = 0x801AADC0;
                    RBO6_EntityPrizeDrop(c, m);
                    goto L_8001A3BC;
                }
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 1236;
                c.RA = 0x801AADD8;
                RBO6_InitializeEntity(c, m);
                x.WriteU16(c.S0 + 0x007C, (ushort)0);
                goto L_8001A31C;
                L_801AADE0:
                c.A2 = c.SP + 0x0010;
                c.A0 = (uint)(short)x.ReadU16(c.S0 + 0x0002);
                c.A1 = (uint)(short)x.ReadU16(c.S0 + 0x0006);
                c.V0 = 0x80040000;
                c.V0 = x.ReadU32(c.V0 - 14404);
                c.A3 = 0;
                c.RA = 0x801AAE00;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = x.ReadU32(c.SP + 0x0010);
                c.V0 = c.V0 & 0x00000007;
                if (c.V0 != 0)
                {
                    c.S1 = 0;
                    goto L_8001A2C8;
                }
                c.S1 = 0;
                c.S5 = 0x801B0000;
                c.S5 = c.S5 + 16388;
                c.V0 = c.S1 << 16;
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = unchecked((uint)((int)c.V0 >> 15));
                    c.V0 = c.V0 + c.S5;
                    c.V0 = x.ReadU16(c.V0);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S1 + 0x0001;
                        goto L_8001A140;
                    }
                    c.V0 = c.S1 + 0x0001;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = unchecked((uint)((int)c.V0 >> 16));
                    c.V0 = (((int)c.V0 < 0x00000020) ? 1u : 0u);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S1 << 16;
                } while (true);
                c.V0 = c.S1 << 16;
                L_8001A140:
                c.V0 = c.S1 << 16;
                c.S4 = unchecked((uint)((int)c.V0 >> 16));
                c.V0 = (((int)c.S4 < 0x00000020) ? 1u : 0u);
                if (c.V0 != 0)
                {
                    c.V0 = (uint)(short)x.ReadU16(c.S0 + 0x0094);
                    if (c.V0 == 0)
                    {
                        c.A0 = c.V0;
                    }
                    else
                    {
                        c.A0 = c.V0;
                        c.A0 = c.A0 + 0xFFFFFFFF;
                        c.A1 = c.A0 << 16;
                        c.A1 = unchecked((uint)((int)c.A1 >> 19));
                        c.A0 = c.A0 & 0x00000007;
                        c.V0 = 0x00000001;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        c.V1 = x.ReadU8(c.At - 16484);
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        c.V1 = c.V1 | c.V0;
                        c.At = 0x80040000;
                        c.At = c.At + c.A1;
                        x.WriteU8(c.At - 16484, (byte)c.V1);
                    }
                    c.A0 = 0x00000004;
                    c.V0 = 0x80040000;
                    c.V0 = x.ReadU32(c.V0 - 14408);
                    c.A1 = 0x00000001;
                    c.RA = 0x801AAEC0;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S3 = unchecked((uint)((int)c.V0 >> 16));
                    c.V0 = 0xFFFFFFFF;
                    if (c.S3 != c.V0)
                    {
                        c.V1 = 0x00800000;
                        goto L_8001A294;
                    }
                    c.V1 = 0x00800000;
                }
                c.A0 = c.S0;
                c.RA = 0x801AAEDC;
                DestroyEntity_rbo6(c, m);
                goto L_8001A3BC;
                L_8001A294:
                c.V0 = x.ReadU32(c.S0 + 0x0034);
                x.WriteU32(c.S0 + 0x0064, c.S3);
                c.V0 = c.V0 | c.V1;
                x.WriteU32(c.S0 + 0x0034, c.V0);
                c.V0 = c.S4 << 1;
                c.V0 = c.V0 + c.S5;
                c.V1 = 0x000001E0;
                x.WriteU16(c.V0, (ushort)c.V1);
                c.V1 = c.S2 & 0x0000FFFF;
                c.V0 = ((c.V1 < 0x000000A9) ? 1u : 0u);
                if (c.V0 == 0)
                {
                    x.WriteU16(c.S0 + 0x008C, (ushort)c.S1);
                }
                else
                {
                    x.WriteU16(c.S0 + 0x008C, (ushort)c.S1);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0x80040000;
                    c.V1 = x.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = x.ReadU16(c.V0 + 0x002C);
                    c.A1 = x.ReadU16(c.V0 + 0x002E);
                    goto L_8001A438;
                }
                c.S2 = c.S2 - 169;
                c.V0 = c.S2 & 0x0000FFFF;
                c.V1 = 0x80040000;
                c.V1 = x.ReadU32(c.V1 - 14284);
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                c.A0 = x.ReadU16(c.V0 + 0x0018);
                c.A1 = x.ReadU16(c.V0 + 0x001A);
                L_8001A438:
                c.V0 = 0x80040000;
                c.V0 = x.ReadU32(c.V0 - 14292);
                c.A2 = c.S4;
                c.RA = 0x801AAF78;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V1 = c.S1;
                c.A0 = c.V1 & 0x00000007;
                c.A0 = c.A0 << 4;
                c.A1 = c.A0 | 0x00000001;
                c.A0 = c.A0 | 0x0000000F;
                c.V1 = c.V1 & 0x00000018;
                c.V1 = c.V1 << 1;
                c.A2 = c.V1 | 0x00000081;
                c.V1 = c.V1 | 0x0000008F;
                c.V0 = 0x0000001A;
                x.WriteU16(c.A3 + 0x001A, (ushort)c.V0);
                c.V0 = c.S1 + 0x01D0;
                x.WriteU8(c.A3 + 0x0031, (byte)c.V1);
                x.WriteU8(c.A3 + 0x0025, (byte)c.V1);
                c.V1 = 0x00000080;
                x.WriteU16(c.A3 + 0x000E, (ushort)c.V0);
                c.V0 = 0x00000006;
                x.WriteU8(c.A3 + 0x0024, (byte)c.A1);
                x.WriteU8(c.A3 + 0x000C, (byte)c.A1);
                x.WriteU8(c.A3 + 0x0030, (byte)c.A0);
                x.WriteU8(c.A3 + 0x0018, (byte)c.A0);
                x.WriteU8(c.A3 + 0x0019, (byte)c.A2);
                x.WriteU8(c.A3 + 0x000D, (byte)c.A2);
                x.WriteU16(c.A3 + 0x0026, (ushort)c.V1);
                x.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
                c.V0 = x.ReadU16(c.S0 + 0x002C);
                x.WriteU16(c.S0 + 0x007C, (ushort)c.V1);
                goto L_8001A648;
                L_801AB008:
                c.V0 = x.ReadU32(c.S0 + 0x000C);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = c.SP + 0x0010;
                }
                else
                {
                    c.A2 = c.SP + 0x0010;
                    c.A3 = 0;
                    c.A0 = (uint)(short)x.ReadU16(c.S0 + 0x0002);
                    c.A1 = (uint)(short)x.ReadU16(c.S0 + 0x0006);
                    c.V0 = 0x80040000;
                    c.V0 = x.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 - 7;
                    c.RA = 0x801AB038;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = x.ReadU32(c.SP + 0x0010);
                    c.V0 = c.V0 & 0x00000005;
                    if (c.V0 != 0)
                    {
                        x.WriteU32(c.S0 + 0x000C, 0x00000000);
                    }
                }
                c.RA = 0x801AB058;
                func_801A8C88(c, m);
                c.A2 = c.SP + 0x0010;
                c.A3 = 0;
                c.A0 = (uint)(short)x.ReadU16(c.S0 + 0x0002);
                c.A1 = (uint)(short)x.ReadU16(c.S0 + 0x0006);
                c.V0 = 0x80040000;
                c.V0 = x.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 + 7;
                c.RA = 0x801AB07C;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = x.ReadU32(c.SP + 0x0010);
                c.V0 = c.V0 & 0x00000005;
                if (c.V0 != 0)
                {
                    c.V0 = x.ReadU32(c.S0 + 0x000C);
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 0x000000F0;
                    }
                    else
                    {
                        c.V0 = 0x000000F0;
                        x.WriteU32(c.S0 + 0x0008, 0x00000000);
                        x.WriteU32(c.S0 + 0x000C, 0x00000000);
                        c.A0 = x.ReadU16(c.SP + 0x0028);
                        c.V1 = x.ReadU16(c.S0 + 0x002C);
                        x.WriteU8(c.S0 + 0x0080, (byte)c.V0);
                        c.V0 = x.ReadU16(c.S0 + 0x0006);
                        c.V1 = c.V1 + 0x00000001;
                        c.V0 = c.V0 + c.A0;
                        x.WriteU16(c.S0 + 0x0006, (ushort)c.V0);
                        x.WriteU16(c.S0 + 0x002C, (ushort)c.V1);
                        goto L_8001A248;
                    }
                }
                c.RA = 0x801AB0D4;
                Dispatcher.Call(c, m, 0x801A8CB8);
                L_8001A248:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 4460;
                c.A1 = 0x00000002;
                c.RA = 0x801AB0E4;
                RBO6_CheckFieldCollision(c, m);
                goto L_8001A31C;
                L_801AB0EC:
                c.A0 = 1;
                c.RA = 0x801AB0F4;
                RBO6_PrizeDropFall2(c, m);
                c.V0 = x.ReadU16(c.S0 + 0x0030);
                c.V0 = c.V0 & 0x00008000;
                if (c.V0 != 0)
                {
                    c.V1 = 0x00000010;
                    goto L_8001A22C;
                }
                c.V1 = 0x00000010;
                c.V0 = x.ReadU8(c.S0 + 0x0080);
                c.V0 = c.V0 + 0xFFFFFFFF;
                x.WriteU8(c.S0 + 0x0080, (byte)c.V0);
                c.V0 = c.V0 & 0x000000FF;
                if (c.V0 != 0)
                {
                    c.V1 = 0x00000050;
                    goto L_8001A31C;
                }
                c.V1 = 0x00000050;
                c.V0 = x.ReadU16(c.S0 + 0x002C);
                x.WriteU8(c.S0 + 0x0080, (byte)c.V1);
                L_8001A648:
                c.V0 = c.V0 + 0x00000001;
                x.WriteU16(c.S0 + 0x002C, (ushort)c.V0);
                goto L_8001A31C;
                L_8001A22C:
                c.V0 = (uint)(short)x.ReadU16(c.S0 + 0x008C);
                c.V0 = c.V0 << 1;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                x.WriteU16(c.At + 16388, (ushort)c.V1);
                goto L_8001A31C;
                L_801AB158:
                c.A0 = 1;
                c.RA = 0x801AB160;
                RBO6_PrizeDropFall2(c, m);
                c.V0 = x.ReadU8(c.S0 + 0x0080);
                c.A0 = c.V0 + 0x000000FF;
                c.V0 = c.A0;
                x.WriteU8(c.S0 + 0x0080, (byte)c.V0);
                c.V0 = c.V0 & 0x000000FF;
                if (c.V0 == 0)
                {
                    goto L_8001A2C8;
                }
                c.V1 = x.ReadU32(c.S0 + 0x0064);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                c.V0 = c.A0 & 0x00000002;
                if (c.V0 == 0)
                {
                    c.V0 = 0x00000008;
                }
                else
                {
                    c.V0 = 0x00000008;
                    x.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
                    goto L_8001A31C;
                }
                c.V0 = 0x00000002;
                x.WriteU16(c.A3 + 0x0032, (ushort)c.V0);
                goto L_8001A31C;
                L_801AB1C8:
                c.S1 = 0x80090000;
                c.S1 = c.S1 + 29712;
                c.V0 = x.ReadU32(c.S1);
                if (c.V0 != 0)
                {
                    c.A0 = 0x80090000;
                    c.A0 = x.ReadU32(c.A0 + 29716);
                    c.V0 = 0x80040000;
                    c.V0 = x.ReadU32(c.V0 - 14412);
                    c.RA = 0x801AB1FC;
                    Dispatcher.Call(c, m, c.V0);
                    x.WriteU32(c.S1, 0x00000000);
                }
                c.V0 = 0x80040000;
                c.V0 = x.ReadU32(c.V0 - 14372);
                c.A0 = 0x0000067C;
                c.RA = 0x801AB214;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S2 & 0x0000FFFF;
                c.V0 = ((c.A0 < 0x000000A9) ? 1u : 0u);
                if (c.V0 == 0)
                {
                    c.V0 = c.A0 << 1;
                }
                else
                {
                    c.V0 = c.A0 << 1;
                    c.A1 = 0;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 0x80040000;
                    c.V1 = x.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << 2;
                    goto L_801AB25C;
                }
                c.S2 = c.S2 - 169;
                c.A0 = c.S2 & 0x0000FFFF;
                c.A1 = 0x00000002;
                c.V1 = 0x80040000;
                c.V1 = x.ReadU32(c.V1 - 14284);
                c.V0 = c.A0 << 5;
                L_801AB25C:
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = x.ReadU32(c.V1 - 14260);
                c.S1 = x.ReadU32(c.V0);
                c.RA = 0x801AB274;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 0x00000001;
                c.RA = 0x801AB280;
                RBO6_BottomCornerText(c, m);
                L_8001A2C8:
                c.A0 = c.S0;
                c.RA = 0x801AB288;
                DestroyEntity_rbo6(c, m);
            }
            L_8001A31C:
            c.V0 = x.ReadU16(c.S0 + 0x002C);
            c.V0 = ((c.V0 < 0x00000002) ? 1u : 0u);
            if (c.V0 == 0)
            {
                c.V0 = x.ReadU16(c.S0 + 0x007C);
                if (c.V0 != 0)
                {
                    c.V0 = x.ReadU16(c.S0 + 0x007C);
                    c.V0 = c.V0 + 0xFFFFFFFF;
                    x.WriteU16(c.S0 + 0x007C, (ushort)c.V0);
                }
                c.A1 = x.ReadU16(c.S0 + 0x007C);
                c.A0 = c.S0;
                c.RA = 0x801AB2C8;
                RBO6_BlinkItem(c, m);
            }
            L_8001A3BC:
            c.RA = x.ReadU32(c.SP + 0x0058);
            c.S5 = x.ReadU32(c.SP + 0x0054);
            c.S4 = x.ReadU32(c.SP + 0x0050);
            c.S3 = x.ReadU32(c.SP + 0x004C);
            c.S2 = x.ReadU32(c.SP + 0x0048);
            c.S1 = x.ReadU32(c.SP + 0x0044);
            c.S0 = x.ReadU32(c.SP + 0x0040);
            c.SP = c.SP + 0x00000060;
        }
    }
}
