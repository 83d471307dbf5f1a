using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Translation;

public static class ScriptFunctions_sel
{
    public static bool SEL_ClearBackbuffer(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, false))
        {
            return true;
        }
        SEL_ClearBackbuffer_Body(c, m);
        return false;
    }

    private static void SEL_ClearBackbuffer_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.RA);
        c.A0 = 0x80180000;
        c.A0 += 9636;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.RA = 0x801B1914;
        DialogueGlyphs.Clear(c, mem);
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

#if false // Left out of the build (see README): needs func_801B5A7C_Body, itself left out
    public static bool func_801B5A7C(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, false))
        {
            return true;
        }
        func_801B5A7C_Body(c, m);
        return false;
    }
#endif

#if false // Left out of the build (see README): needs func_801B4C68, which nothing defines
    private static void func_801B5A7C_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.SP -= 24;
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 14824);
        c.A0 = 0x80070000;
        c.A0 += 14776;
        c.V0 = c.V1 < 5 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 16, c.RA);
        }
        else
        {
            mem.WriteU32(c.SP + 16, c.RA);
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 31768);
            switch (c.V0)
            {
                case 0x801B5AB8u: goto L0;
                case 0x801B5BF4u: goto L8;
                case 0x801B5D3Cu: goto L17;
                case 0x801B5DF8u: goto L21;
                case 0x801B5F68u: goto L34;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L0:
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.V0 = c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 31792);
                switch (c.V0)
                {
                    case 0x801B5AE4u: goto L1;
                    case 0x801B5AF8u: goto L2;
                    case 0x801B5B1Cu: goto L3;
                    case 0x801B5B90u: goto L4;
                    case 0x801B5BC8u: goto L6;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            L1:
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.At = 0x80190000;
                mem.WriteU8(c.At - 17334, 0);
                c.V0 = c.V0 + 1;
                goto L5;
            L2:
                c.V0 = 1;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 15388, c.V0);
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.V1 = 0xFFC00000;
                c.At = 0x801D0000;
                mem.WriteU32(c.At + 27428, c.V1);
                c.V0 = c.V0 + 1;
                goto L5;
            L3:
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 15388);
                if (c.V0 == 0u)
                {
                    c.V0 = 0x801C0000;
                    c.V0 = mem.ReadU32(c.V0 - 15384);
                    c.V0 = c.V0 | 1;
                    c.At = 0x801C0000;
                    mem.WriteU32(c.At - 15384, c.V0);
                }
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 27428);
                if (c.V0 == 0u)
                {
                    c.V0 += 8192;
                }
                else
                {
                    c.V0 += 8192;
                    c.At = 0x801D0000;
                    mem.WriteU32(c.At + 27428, c.V0);
                }
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 15384);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0u)
                {
                    c.V1 = 1;
                    goto L7;
                }
                c.V1 = 1;
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 15388, c.V1);
                c.V0 = c.V0 + 1;
                goto L5;
            L4:
                c.V0 = 2;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14256, (ushort)c.V0);
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14292, 0);
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14294, 0);
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.V1 = 1;
                c.At = 0x80070000;
                mem.WriteU16(c.At + 14232, (ushort)c.V1);
                c.V0 = c.V0 + 1;
            L5:
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
                goto L7;
            L6:
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 15388);
                if (c.V0 != 0u)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.At = 0x801C0000;
                    mem.WriteU32(c.At - 12240, c.V0);
                }
            }
        L7:
            c.RA = 0x801B5BEC;
            SoTN_sel.func_801B5350(c, m);
            goto L44;
        L8:
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.V0 = c.V1 < 6 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801A0000;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 31816);
                switch (c.V0)
                {
                    case 0x801B5C20u: goto L9;
                    case 0x801B5C38u: goto L10;
                    case 0x801B5C5Cu: goto L11;
                    case 0x801B5CB4u: goto L12;
                    case 0x801B5CFCu: goto L13;
                    case 0x801B5D10u: goto L15;
                    case 0x801B5D68u: goto L18;
                    case 0x801B5D8Cu: goto L19;
                    case 0x801B5DB0u: goto L20;
                    case 0x801B5E24u: goto L22;
                    case 0x801B5E3Cu: goto L23;
                    case 0x801B5E60u: goto L24;
                    case 0x801B5EA0u: goto L25;
                    case 0x801B5ED4u: goto L28;
                    case 0x801B5F0Cu: goto L29;
                    case 0x801B5F3Cu: goto L32;
                    case 0x801B5FDCu: goto L37;
                    case 0x801B607Cu: goto L39;
                    case 0x801B6090u: goto L41;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
            L9:
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.V1 = 1;
                c.At = 0x80190000;
                mem.WriteU8(c.At - 17334, (byte)c.V1);
                c.V0 = c.V0 + 1;
                goto L14;
            L10:
                c.V0 = 1;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 15388, c.V0);
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.V1 = 0xFFC00000;
                c.At = 0x801D0000;
                mem.WriteU32(c.At + 27428, c.V1);
                c.V0 = c.V0 + 1;
                goto L14;
            L11:
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 15388);
                if (c.V0 == 0u)
                {
                    c.V1 = mem.ReadU16(c.A0 + 44);
                    c.V0 = 0x801C0000;
                    c.V0 = mem.ReadU32(c.V0 - 15384);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 | 5;
                    c.At = 0x801C0000;
                    mem.WriteU32(c.At - 15384, c.V0);
                    mem.WriteU16(c.A0 + 44, (ushort)c.V1);
                }
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 27428);
                if (c.V0 == 0u)
                {
                    c.V0 += 16384;
                    goto L16;
                }
                c.V0 += 16384;
                c.At = 0x801D0000;
                mem.WriteU32(c.At + 27428, c.V0);
                goto L16;
            L12:
                c.V0 = 0x801D0000;
                c.V0 = mem.ReadU32(c.V0 + 27428);
                if (c.V0 == 0u)
                {
                    c.V0 += 16384;
                }
                else
                {
                    c.V0 += 16384;
                    c.At = 0x801D0000;
                    mem.WriteU32(c.At + 27428, c.V0);
                }
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 15384);
                c.V0 = c.V0 & 2;
                if (c.V0 == 0u)
                {
                    c.V1 = 1;
                    goto L16;
                }
                c.V1 = 1;
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 15388, c.V1);
                c.V0 = c.V0 + 1;
                goto L14;
            L13:
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.V0 = c.V0 + 1;
            L14:
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
                goto L16;
            L15:
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 15388);
                if (c.V0 != 0u)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    c.At = 0x801C0000;
                    mem.WriteU32(c.At - 12240, c.V0);
                }
            }
        L16:
            c.A0 = 1;
            c.RA = 0x801B5D34;
            SoTN_sel.func_801B585C(c, m);
            goto L43;
        L17:
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.V0 = c.V1 < 6 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L42;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 31840);
            switch (c.V0)
            {
                case 0x801B5D68u: goto L18;
                case 0x801B5D8Cu: goto L19;
                case 0x801B5DB0u: goto L20;
                case 0x801B5E24u: goto L22;
                case 0x801B5E3Cu: goto L23;
                case 0x801B5E60u: goto L24;
                case 0x801B5EA0u: goto L25;
                case 0x801B5ED4u: goto L28;
                case 0x801B5F0Cu: goto L29;
                case 0x801B5F3Cu: goto L32;
                case 0x801B5FDCu: goto L37;
                case 0x801B607Cu: goto L39;
                case 0x801B6090u: goto L41;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L18:
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.V0 = 2;
            c.At = 0x80190000;
            mem.WriteU8(c.At - 17334, (byte)c.V0);
            c.At = 0x80190000;
            mem.WriteU8(c.At - 17328, 0);
            c.V1 = c.V1 + 1;
            mem.WriteU16(c.A0 + 44, (ushort)c.V1);
            goto L42;
        L19:
            c.V0 = 1;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15388, c.V0);
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V1 = 0xFFC00000;
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27428, c.V1);
            c.V0 = c.V0 + 1;
            goto L40;
        L20:
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 27428);
            if (c.V0 == 0u)
            {
                c.V0 += 16384;
            }
            else
            {
                c.V0 += 16384;
                c.At = 0x801D0000;
                mem.WriteU32(c.At + 27428, c.V0);
            }
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15384);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0u)
            {
                c.V1 = 1;
                goto L42;
            }
            c.V1 = 1;
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15388, c.V1);
            c.V0 = c.V0 + 1;
            goto L40;
        L21:
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.V0 = c.V1 < 7 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L33;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 31864);
            switch (c.V0)
            {
                case 0x801B5E24u: goto L22;
                case 0x801B5E3Cu: goto L23;
                case 0x801B5E60u: goto L24;
                case 0x801B5EA0u: goto L25;
                case 0x801B5ED4u: goto L28;
                case 0x801B5F0Cu: goto L29;
                case 0x801B5F3Cu: goto L32;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L22:
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V1 = 3;
            c.At = 0x80190000;
            mem.WriteU8(c.At - 17334, (byte)c.V1);
            c.V0 = c.V0 + 1;
            goto L31;
        L23:
            c.V0 = 1;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15388, c.V0);
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V1 = 0xFFC00000;
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27428, c.V1);
            c.V0 = c.V0 + 1;
            goto L31;
        L24:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15388);
            if (c.V0 == 0u)
            {
                c.V0 = mem.ReadU16(c.A0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 27428);
            if (c.V0 == 0u)
            {
                c.V0 += 16384;
                goto L33;
            }
            c.V0 += 16384;
            goto L26;
        L25:
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 27428);
            if (c.V0 == 0u)
            {
                c.V0 += 16384;
                goto L27;
            }
            c.V0 += 16384;
        L26:
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27428, c.V0);
            goto L33;
        L27:
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V1 = 128;
            mem.WriteU32(c.A0 + 140, c.V1);
            goto L30;
        L28:
            c.V0 = mem.ReadU32(c.A0 + 140);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0u)
            {
                mem.WriteU32(c.A0 + 140, c.V0);
                goto L33;
            }
            mem.WriteU32(c.A0 + 140, c.V0);
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15384);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 1;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15384, c.V0);
            mem.WriteU16(c.A0 + 44, (ushort)c.V1);
            goto L33;
        L29:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15384);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0u)
            {
                c.V1 = 1;
                goto L33;
            }
            c.V1 = 1;
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15388, c.V1);
        L30:
            c.V0 = c.V0 + 1;
        L31:
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            goto L33;
        L32:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15388);
            if (c.V0 != 0u)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 12240, c.V0);
            }
        L33:
            c.RA = 0x801B5F60;
            SoTN_sel.func_801B5548(c, m);
            goto L44;
        L34:
            c.V1 = mem.ReadU16(c.A0 + 44);
            c.V0 = c.V1 < 6 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
                goto L42;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 31896);
            switch (c.V0)
            {
                case 0x801B5F94u: goto L35;
                case 0x801B5FB8u: goto L36;
                case 0x801B5FDCu: goto L37;
                case 0x801B6034u: goto L38;
                case 0x801B607Cu: goto L39;
                case 0x801B6090u: goto L41;
                case 0x801B6110u: goto L45;
                case 0x801B6158u: goto L46;
                case 0x801B61C4u: goto L47;
                case 0x801B6264u: goto L48;
                case 0x801B6338u: goto L49;
                case 0x801B6360u: goto L50;
                case 0x801B6378u: goto L51;
                case 0x801B639Cu: goto L52;
                case 0x801B63E0u: goto L54;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L35:
            c.V0 = 2;
            c.At = 0x80190000;
            mem.WriteU8(c.At - 17334, (byte)c.V0);
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V1 = 1;
            c.At = 0x80190000;
            mem.WriteU8(c.At - 17328, (byte)c.V1);
            c.V0 = c.V0 + 1;
            goto L40;
        L36:
            c.V0 = 1;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15388, c.V0);
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V1 = 0xFFC00000;
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27428, c.V1);
            c.V0 = c.V0 + 1;
            goto L40;
        L37:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15388);
            if (c.V0 == 0u)
            {
                c.V1 = mem.ReadU16(c.A0 + 44);
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 15384);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 5;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 15384, c.V0);
                mem.WriteU16(c.A0 + 44, (ushort)c.V1);
            }
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 27428);
            if (c.V0 == 0u)
            {
                c.V0 += 16384;
                goto L42;
            }
            c.V0 += 16384;
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27428, c.V0);
            goto L42;
        L38:
            c.V0 = 0x801D0000;
            c.V0 = mem.ReadU32(c.V0 + 27428);
            if (c.V0 == 0u)
            {
                c.V0 += 16384;
            }
            else
            {
                c.V0 += 16384;
                c.At = 0x801D0000;
                mem.WriteU32(c.At + 27428, c.V0);
            }
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15384);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0u)
            {
                c.V1 = 1;
                goto L42;
            }
            c.V1 = 1;
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15388, c.V1);
            c.V0 = c.V0 + 1;
            goto L40;
        L39:
            c.V0 = mem.ReadU16(c.A0 + 44);
            c.V0 = c.V0 + 1;
        L40:
            mem.WriteU16(c.A0 + 44, (ushort)c.V0);
            goto L42;
        L41:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15388);
            if (c.V0 != 0u)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 0x801C0000;
                mem.WriteU32(c.At - 12240, c.V0);
            }
        L42:
            c.A0 = 0;
            c.RA = 0x801B60B4;
            SoTN_sel.func_801B585C(c, m);
            c.RA = 0x801B60BC;
            SoTN_sel.func_801B54C8(c, m);
        L43:
            c.RA = 0x801B60C4;
            SoTN_sel.func_801B55C8(c, m);
        }
    L44:
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    L45:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 15440);
        if (c.V0 != 0u)
        {
            c.V0 = 1;
            goto L55;
        }
        c.V0 = 1;
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU32(c.V1 + 30900);
        c.At = 0x80040000;
        mem.WriteU32(c.At - 14552, c.V0);
        if (c.V1 != 0u)
        {
            c.V0 = 3;
        }
        else
        {
            c.V0 = 3;
            c.V0 = 2;
        }
        c.At = 0x80040000;
        mem.WriteU32(c.At - 16128, c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13916);
        c.V0 = c.V0 + 1;
        goto L53;
    L46:
        c.RA = 0x801B6160;
        SoTN_sel.func_801B9C80(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14552);
        if (c.V0 == 0u)
        {
            c.At = 0x80040000;
            mem.WriteU32(c.At - 16128, 0);
            c.RA = 0x801B6184;
            SoTN_sel.SEL_ClearBackbuffer(c, m);
        }
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU32(c.V0 + 30900);
        if (c.V0 != 0u)
        {
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            c.V0 = c.V0 + 1;
        }
        else
        {
            c.V0 = 256;
        }
        c.At = 0x80070000;
        mem.WriteU32(c.At + 12384, c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13916);
        c.V0 = c.V0 + 1;
        goto L53;
    L47:
        c.S0 = 0x80070000;
        c.S0 += 13272;
        c.S1 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B61D8;
            Dispatcher.Call(c, m, 0x801B4B30);
            c.S1 = c.S1 + 1;
            c.V0 = (int)c.S1 < 9 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.S0 = c.S0 + 188;
        }
        c.S0 = c.S0 + 188;
        c.S0 = 0x80040000;
        c.S0 = c.S0 - 14380;
        c.V0 = 0x80090000;
        c.V0 = mem.ReadU16(c.V0 + 30900);
        c.V1 = mem.ReadU32(c.S0);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 27428, 0);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 12240, 0);
        c.V0 = c.V0 - 1;
        c.At = 0x80070000;
        mem.WriteU16(c.At + 14824, (ushort)c.V0);
        c.A0 = 0x16;
        c.RA = 0x801B6220;
        Dispatcher.Call(c, m, c.V1);
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = 0;
        c.RA = 0x801B6230;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = 0x8005;
        c.RA = 0x801B6240;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14376);
        c.A0 = 0x8000;
        c.RA = 0x801B6254;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13916);
        c.V0 = c.V0 + 1;
        goto L53;
    L48:
        c.S1 = 3;
        c.RA = 0x801B626C;
        SoTN_sel.func_801B5A7C(c, m);
        c.S0 = 0x80070000;
        c.S0 = c.S0 + 14024;
        c.A0 = c.S0;
        c.RA = 0x801B627C;
        SoTN_sel.SEL_EntityCutscene(c, m);
        c.RA = 0x801B6284;
        SoTN_sel.func_801B4C68(c, m);
        c.RA = 0x801B628C;
        Dispatcher.Call(c, m, 0x801B519C);
        c.RA = 0x801B6294;
        SoTN_sel.func_801B4D78(c, m);
        c.RA = 0x801B629C;
        SoTN_sel.func_801B4DE0(c, m);
        c.A1 = 0xFFFF;
        c.A0 = c.S0 - 186;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = 0x801D0000;
            c.V1 = mem.ReadU32(c.V1 + 27428);
            if ((int)c.V1 >= 0)
            {
                c.S1 = c.S1 + 1;
            }
            else
            {
                c.S1 = c.S1 + 1;
                c.V1 = c.V1 + c.A1;
            }
            c.V0 = mem.ReadU16(c.A0 + 128);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A0, (ushort)c.V1);
            c.V0 = (int)c.S1 < 8 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.A0 = c.A0 + 188;
        }
        c.A0 = c.A0 + 188;
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU32(c.V0 - 12240);
        if (c.V0 == 0u)
        {
            c.S1 = 0;
            goto L55;
        }
        c.S1 = 0;
        c.S0 = 0x80070000;
        c.S0 += 13272;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B62FC;
            Dispatcher.Call(c, m, 0x801B4B30);
            c.S1 = c.S1 + 1;
            c.V0 = (int)c.S1 < 9 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.S0 = c.S0 + 188;
        }
        c.S0 = c.S0 + 188;
        c.S1 = 0;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = c.S0;
            c.RA = 0x801B6318;
            Dispatcher.Call(c, m, 0x801B4B30);
            c.S1 = c.S1 + 1;
            c.V0 = (int)c.S1 < 9 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.S0 = c.S0 + 188;
        }
        c.S0 = c.S0 + 188;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13916);
        c.V0 = c.V0 + 1;
        goto L53;
    L49:
        c.A0 = 0x80180000;
        c.A0 += 9612;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.RA = 0x801B6350;
        DialogueGlyphs.Clear(c, mem);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13916);
        c.V0 = c.V0 + 1;
        goto L53;
    L50:
        c.RA = 0x801B6368;
        SoTN_sel.SetTitleDisplayBuffer256(c, m);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13916);
        c.V0 = c.V0 + 1;
        goto L53;
    L51:
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14380);
        c.A0 = 0;
        c.RA = 0x801B638C;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13916);
        c.V0 = c.V0 + 1;
        goto L53;
    L52:
        c.A0 = 0x80070000;
        c.A0 = c.A0 + 14024;
        c.RA = 0x801B63AC;
        SoTN_sel.func_801B79D4(c, m);
        if (c.V0 == 0u)
        {
            c.V1 = 1;
            goto L55;
        }
        c.V1 = 1;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 13916);
        c.At = 0x80070000;
        mem.WriteU16(c.At + 13504, 0);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15388, c.V1);
        c.V0 = c.V0 + 1;
    L53:
        c.At = 0x80040000;
        mem.WriteU32(c.At - 13916, c.V0);
        goto L55;
    L54:
        c.RA = 0x801B63E8;
        SoTN_sel.func_801B4FFC(c, m);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU32(c.V0 - 15388);
        if (c.V0 == 0u)
        {
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 + 12384);
            c.V0 = c.V0 + 1;
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12384, c.V0);
        }
    L55:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }
#endif

#if false // Left out of the build (see README): needs func_801B60D4_Body, itself left out
    public static bool func_801B60D4(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, false))
        {
            return true;
        }
        func_801B60D4_Body(c, m);
        return false;
    }
#endif

#if false // Left out of the build (see README): needs func_801B4C68, which nothing defines
    private static void func_801B60D4_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.V1 = 0x80040000;
        c.V1 = mem.ReadU32(c.V1 - 13916);
        c.SP -= 32;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 20, c.S1);
        c.V0 = c.V1 < 9 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            mem.WriteU32(c.SP + 16, c.S0);
        }
        else
        {
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 31920);
            switch (c.V0)
            {
                case 0x801B6110u: goto L0;
                case 0x801B6158u: goto L1;
                case 0x801B61C4u: goto L2;
                case 0x801B6264u: goto L3;
                case 0x801B6338u: goto L4;
                case 0x801B6360u: goto L5;
                case 0x801B6378u: goto L6;
                case 0x801B639Cu: goto L7;
                case 0x801B63E0u: goto L9;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L0:
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15440);
            if (c.V0 != 0u)
            {
                c.V0 = 1;
                goto L10;
            }
            c.V0 = 1;
            c.V1 = 0x80090000;
            c.V1 = mem.ReadU32(c.V1 + 30900);
            c.At = 0x80040000;
            mem.WriteU32(c.At - 14552, c.V0);
            if (c.V1 != 0u)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                c.V0 = 2;
            }
            c.At = 0x80040000;
            mem.WriteU32(c.At - 16128, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            goto L8;
        L1:
            c.RA = 0x801B6160;
            SoTN_sel.func_801B9C80(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14552);
            if (c.V0 == 0u)
            {
                c.At = 0x80040000;
                mem.WriteU32(c.At - 16128, 0);
                c.RA = 0x801B6184;
                SoTN_sel.SEL_ClearBackbuffer(c, m);
            }
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 30900);
            if (c.V0 != 0u)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12384);
                c.V0 = c.V0 + 1;
            }
            else
            {
                c.V0 = 256;
            }
            c.At = 0x80070000;
            mem.WriteU32(c.At + 12384, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            goto L8;
        L2:
            c.S0 = 0x80070000;
            c.S0 += 13272;
            c.S1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B61D8;
                Dispatcher.Call(c, m, 0x801B4B30);
                c.S1 = c.S1 + 1;
                c.V0 = (int)c.S1 < 9 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
            c.S0 = 0x80040000;
            c.S0 = c.S0 - 14380;
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 30900);
            c.V1 = mem.ReadU32(c.S0);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27428, 0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 12240, 0);
            c.V0 = c.V0 - 1;
            c.At = 0x80070000;
            mem.WriteU16(c.At + 14824, (ushort)c.V0);
            c.A0 = 0x16;
            c.RA = 0x801B6220;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = 0;
            c.RA = 0x801B6230;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = 0x8005;
            c.RA = 0x801B6240;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14376);
            c.A0 = 0x8000;
            c.RA = 0x801B6254;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            goto L8;
        L3:
            c.S1 = 3;
            c.RA = 0x801B626C;
            SoTN_sel.func_801B5A7C(c, m);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 14024;
            c.A0 = c.S0;
            c.RA = 0x801B627C;
            SoTN_sel.SEL_EntityCutscene(c, m);
            c.RA = 0x801B6284;
            SoTN_sel.func_801B4C68(c, m);
            c.RA = 0x801B628C;
            Dispatcher.Call(c, m, 0x801B519C);
            c.RA = 0x801B6294;
            SoTN_sel.func_801B4D78(c, m);
            c.RA = 0x801B629C;
            SoTN_sel.func_801B4DE0(c, m);
            c.A1 = 0xFFFF;
            c.A0 = c.S0 - 186;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 0x801D0000;
                c.V1 = mem.ReadU32(c.V1 + 27428);
                if ((int)c.V1 >= 0)
                {
                    c.S1 = c.S1 + 1;
                }
                else
                {
                    c.S1 = c.S1 + 1;
                    c.V1 = c.V1 + c.A1;
                }
                c.V0 = mem.ReadU16(c.A0 + 128);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.A0, (ushort)c.V1);
                c.V0 = (int)c.S1 < 8 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A0 = c.A0 + 188;
            }
            c.A0 = c.A0 + 188;
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 12240);
            if (c.V0 == 0u)
            {
                c.S1 = 0;
                goto L10;
            }
            c.S1 = 0;
            c.S0 = 0x80070000;
            c.S0 += 13272;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B62FC;
                Dispatcher.Call(c, m, 0x801B4B30);
                c.S1 = c.S1 + 1;
                c.V0 = (int)c.S1 < 9 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
            c.S1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 0x801B6318;
                Dispatcher.Call(c, m, 0x801B4B30);
                c.S1 = c.S1 + 1;
                c.V0 = (int)c.S1 < 9 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            goto L8;
        L4:
            c.A0 = 0x80180000;
            c.A0 += 9612;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            c.RA = 0x801B6350;
            DialogueGlyphs.Clear(c, mem);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            goto L8;
        L5:
            c.RA = 0x801B6368;
            SoTN_sel.SetTitleDisplayBuffer256(c, m);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            goto L8;
        L6:
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14380);
            c.A0 = 0;
            c.RA = 0x801B638C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            goto L8;
        L7:
            c.A0 = 0x80070000;
            c.A0 = c.A0 + 14024;
            c.RA = 0x801B63AC;
            SoTN_sel.func_801B79D4(c, m);
            if (c.V0 == 0u)
            {
                c.V1 = 1;
                goto L10;
            }
            c.V1 = 1;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 13916);
            c.At = 0x80070000;
            mem.WriteU16(c.At + 13504, 0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15388, c.V1);
            c.V0 = c.V0 + 1;
        L8:
            c.At = 0x80040000;
            mem.WriteU32(c.At - 13916, c.V0);
            goto L10;
        L9:
            c.RA = 0x801B63E8;
            SoTN_sel.func_801B4FFC(c, m);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15388);
            if (c.V0 == 0u)
            {
                c.V0 = 0x80070000;
                c.V0 = mem.ReadU32(c.V0 + 12384);
                c.V0 = c.V0 + 1;
                c.At = 0x80070000;
                mem.WriteU32(c.At + 12384, c.V0);
            }
        }
    L10:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }
#endif

    public static bool CutsceneUnk1_sel(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        CutsceneUnk1_sel_Body(c, m);
        return false;
    }

    private static void CutsceneUnk1_sel_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.V0 = 0x02;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15520, (ushort)c.V0);
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15522, (ushort)c.V0);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU16(c.V0 - 15524);
        c.V1 = 8;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15518, 0);
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15514, 0);
        c.At = 0x801C0000;
        mem.WriteU8(c.At - 15510, 0);
        c.At = 0x801C0000;
        mem.WriteU8(c.At - 15509, (byte)c.V1);
        c.V0 = c.V0 + 0x14;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15526, (ushort)c.V0);
    }

    public static bool SetCutsceneScript_sel(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        SetCutsceneScript_sel_Body(c, m);
        return false;
    }

    private static void SetCutsceneScript_sel_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.A0 = DialogueScripts.ResolveStart("sel", c.A0, m);
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        c.A0 = 0x06;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 0x07;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU32(c.SP + 16, c.S0);
        c.RA = 0x801B64A8;
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 0x801C0000;
        c.S0 = c.S0 - 15476;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        if (c.V0 != c.V1)
        {
            mem.WriteU32(c.S0, c.V0);
        }
        else
        {
            mem.WriteU32(c.S0, c.V0);
            mem.WriteU32(c.S0, 0);
            c.V0 = 0;
            goto L0;
        }
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15532, c.S1);
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15472, 0);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15480, c.V1);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15484, c.V1);
        c.RA = 0x801B64F8;
        SoTN_sel.CutsceneUnk1_sel(c, m);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V0 += c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.V0 = c.V0 + c.V1;
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15508, c.V0);
        c.V1 = mem.ReadU32(c.V0);
        c.A2 = 8;
        mem.WriteU16(c.V0 + 50, (ushort)c.A2);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15504, c.V1);
        c.V0 = mem.ReadU32(c.V1);
        mem.WriteU16(c.V1 + 50, (ushort)c.A2);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15500, c.V0);
        c.V1 = mem.ReadU32(c.V0);
        mem.WriteU16(c.V0 + 50, (ushort)c.A2);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15496, c.V1);
        c.A0 = mem.ReadU32(c.V1);
        mem.WriteU16(c.V1 + 50, (ushort)c.A2);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15492, c.A0);
        c.A1 = mem.ReadU32(c.A0);
        c.V0 = 1;
        mem.WriteU16(c.A0 + 50, (ushort)c.A2);
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15488, c.A1);
        c.V1 = mem.ReadU32(c.A1);
        c.A0 = 4;
        mem.WriteU8(c.A1 + 7, (byte)c.A0);
        c.A0 = 3;
        mem.WriteU16(c.A1 + 50, (ushort)c.A2);
        mem.WriteU8(c.V1 + 7, (byte)c.A0);
        c.A0 = 0x7F;
        mem.WriteU8(c.V1 + 18, (byte)c.A0);
        mem.WriteU8(c.V1 + 6, (byte)c.A0);
        c.A0 = 4;
        mem.WriteU8(c.V1 + 42, 0);
        mem.WriteU8(c.V1 + 30, 0);
        mem.WriteU8(c.V1 + 41, 0);
        mem.WriteU8(c.V1 + 29, 0);
        mem.WriteU8(c.V1 + 17, 0);
        mem.WriteU8(c.V1 + 5, 0);
        mem.WriteU8(c.V1 + 40, 0);
        mem.WriteU8(c.V1 + 28, 0);
        mem.WriteU8(c.V1 + 16, 0);
        mem.WriteU8(c.V1 + 4, 0);
        mem.WriteU16(c.V1 + 32, (ushort)c.A0);
        mem.WriteU16(c.V1 + 8, (ushort)c.A0);
        c.A0 = 0xF8;
        mem.WriteU16(c.V1 + 44, (ushort)c.A0);
        mem.WriteU16(c.V1 + 20, (ushort)c.A0);
        c.A0 = 0x1FD;
        mem.WriteU16(c.V1 + 38, (ushort)c.A0);
        mem.WriteU16(c.V1 + 50, (ushort)c.A2);
        c.V1 = mem.ReadU32(c.V1);
        c.A0 = 1;
        mem.WriteU8(c.V1 + 7, (byte)c.A0);
        c.A0 = 0x10;
        mem.WriteU8(c.V1 + 6, (byte)c.A0);
        mem.WriteU8(c.V1 + 5, (byte)c.A0);
        mem.WriteU8(c.V1 + 4, (byte)c.A0);
        c.A0 = 3;
        mem.WriteU16(c.V1 + 8, (ushort)c.A0);
        c.A0 = 0x2F;
        mem.WriteU16(c.V1 + 10, (ushort)c.A0);
        c.A0 = 0x4A;
        mem.WriteU8(c.V1 + 13, (byte)c.A0);
        c.A0 = 0x1FC;
        mem.WriteU16(c.V1 + 38, (ushort)c.A0);
        mem.WriteU16(c.V1 + 50, (ushort)c.A2);
    L0:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    public static bool CutsceneUnk3_sel(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, false))
        {
            return true;
        }
        CutsceneUnk3_sel_Body(c, m);
        return false;
    }

    private static void CutsceneUnk3_sel_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.SP -= 32;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384;
        mem.WriteU16(c.SP + 18, (ushort)c.V0);
        c.V0 = 0x40;
        mem.WriteU16(c.SP + 20, (ushort)c.V0);
        c.V0 = 0x0C;
        c.A0 = c.SP + 16;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU16(c.SP + 16, 0);
        mem.WriteU16(c.SP + 22, (ushort)c.V0);
        c.RA = 0x801B6694;
        DialogueGlyphs.Clear(c, mem);
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP += 32;
    }

    public static bool CutsceneUnk4_sel(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        CutsceneUnk4_sel_Body(c, m);
        return false;
    }

    private static void CutsceneUnk4_sel_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        DialogueGlyphs.PrepareLine(c, mem);
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = 0x801C0000;
        c.S0 = c.S0 - 15518;
        mem.WriteU32(c.SP + 20, c.RA);
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.RA = 0x801B66C4;
        SoTN_sel.CutsceneUnk3_sel(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0);
        c.V0 = c.V0 << 2;
        c.V0 = c.S0 + c.V0;
        c.V1 = mem.ReadU32(c.V0 + 10);
        c.V0 = 0x10;
        mem.WriteU16(c.V1 + 26, (ushort)c.V0);

        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU16(c.V0 - 15512);
        mem.WriteU16(c.V1 + 14, (ushort)c.V0);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU16(c.V0 - 15526);
        mem.WriteU8(c.V1 + 12, 0);
        mem.WriteU16(c.V1 + 10, (ushort)c.V0);

        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU16(c.V0 - 15528);
        c.V0 = c.V0 + 4;
        mem.WriteU16(c.V1 + 8, (ushort)c.V0);
        c.A0 = (uint)(short)mem.ReadU16(c.S0);
        c.V0 = 0xC0;
        mem.WriteU8(c.V1 + 24, (byte)c.V0);
        c.V0 = 0x0C;
        mem.WriteU8(c.V1 + 25, (byte)c.V0);
        c.V0 = 0x1FF;
        mem.WriteU16(c.V1 + 38, (ushort)c.V0);
        mem.WriteU16(c.V1 + 50, 0);

        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - 128;
        mem.WriteU8(c.V1 + 13, (byte)c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
        DialogueGlyphs.BeginLine(mem);
    }

    public static bool DrawCutsceneActorName_sel(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        DrawCutsceneActorName_sel_Body(c, m);
        return false;
    }

    private static void DrawCutsceneActorName_sel_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.SP -= 32;
        mem.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = c.S0 & 0xFFFF;
        c.V0 = c.V0 << 2;
        c.A1 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        c.At = 0x80180000;
        c.At += c.V0;
        c.A2 = mem.ReadU32(c.At + 2256);
        c.V0 = 0xFF;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU8(c.A2);
            if (c.V1 != c.V0)
            {
                c.A2 = c.A2 + 1;
            }
            else
            {
                c.A2 = c.A2 + 1;
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 == 0u)
                {
                    c.A2 = c.A2 + 1;
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            if (c.V1 != 0u)
            {
                c.A1 = c.A1 + 1;
            }
        }
        c.A0 = 6;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = c.A1 & 0xFFFF;
        c.RA = 0x801B67D8;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 != c.V0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            c.V0 = c.A1 << 1;
            c.A0 = c.S1;
            c.RA = 0x801B67F4;
            Dispatcher.Call(c, m, 0x801B4B30);
            goto L0;
        }
        c.V0 += c.A1;
        c.V0 = c.V0 << 2;
        c.V0 += c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A0 = c.V0 + c.V1;
        c.V1 = 0x801C0000;
        c.V1 = c.V1 - 15480;
        c.V0 = c.S0 & 0xFFFF;
        c.V0 = c.V0 << 2;
        mem.WriteU32(c.V1, c.A1);
        c.At = 0x80180000;
        c.At += c.V0;
        c.A2 = mem.ReadU32(c.At + 2256);
        if (c.A0 == 0u)
        {
            c.A3 = 0x38;
        }
        else
        {
            c.A3 = 0x38;
            c.T4 = 6;
            c.T3 = 0x1E;
            c.T2 = 0x196;
            c.T1 = 0x1FF;
            c.A1 = 8;
            c.T0 = c.V1 - 44;
            do
            {
                Interrupts.Poll(c, m);
                c.V1 = mem.ReadU8(c.A2);
                if (c.V1 != 0u)
                {
                    c.A2 = c.A2 + 1;
                }
                else
                {
                    c.A2 = c.A2 + 1;
                    c.A3 = c.A3 + 4;
                    continue;
                }
                c.V0 = c.V1 & 0xF;
                c.V0 = c.V0 << 3;
                mem.WriteU8(c.A0 + 12, (byte)c.V0);
                c.V0 = c.V1 & 0xF0;
                c.V0 = c.V0 >> 1;
                mem.WriteU8(c.A0 + 7, (byte)c.T4);
                mem.WriteU16(c.A0 + 26, (ushort)c.T3);
                mem.WriteU16(c.A0 + 14, (ushort)c.T2);
                mem.WriteU8(c.A0 + 13, (byte)c.V0);
                mem.WriteU8(c.A0 + 25, (byte)c.A1);
                mem.WriteU8(c.A0 + 24, (byte)c.A1);
                mem.WriteU16(c.A0 + 38, (ushort)c.T1);
                mem.WriteU16(c.A0 + 50, (ushort)c.A1);
                mem.WriteU16(c.A0 + 8, (ushort)c.A3);
                c.V0 = mem.ReadU16(c.T0);
                c.A3 = c.A3 + 8;
                c.V0 = c.V0 + 6;
                mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                c.A0 = mem.ReadU32(c.A0);
            } while (c.A0 != 0u);
        }
    L0:
        c.RA = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    public static bool SetCutsceneEnd_sel(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        SetCutsceneEnd_sel_Body(c, m);
        return false;
    }

    private static void SetCutsceneEnd_sel_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.V0 = 0x00100000;
        c.A0 = c.A0 + c.V0;
        c.V0 = 0x01;
        c.At = 0x801C0000;
        mem.WriteU32(c.At - 15468, c.A0);
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15470, 0);
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15472, (ushort)c.V0);
    }

    public static bool ScaleCutsceneAvatar_sel(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        ScaleCutsceneAvatar_sel_Body(c, m);
        return false;
    }

    private static void ScaleCutsceneAvatar_sel_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.V0 = 0x801C0000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 - 15518);
        c.A3 = c.V0 + (uint)(mem.LineCount - DialogueGlyphs.VisibleLines(mem));
        c.V0 = (int)c.A3 < 5 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.A3 = c.A3 - 5;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.A3 < 5 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    break;
                }
                c.A3 = c.A3 - 5;
            }
            c.A3 = c.A3 - 5;
            c.A3 = c.A3 + 5;
        }
        c.V0 = mem.ReadU16(c.A1 + 46);
        if (c.V0 != 0u)
        {
            c.V1 = 0;
        }
        else
        {
            c.V1 = 0;
            c.V0 = c.A3 << 2;
            c.At = 0x801C0000;
            c.At += c.V0;
            c.A2 = mem.ReadU32(c.At - 15508);
            c.V0 = mem.ReadU8(c.A2 + 25);
            c.V0 = c.V0 - c.A0;
            mem.WriteU8(c.A2 + 25, (byte)c.V0);
            c.V0 = mem.ReadU8(c.A2 + 13);
            c.V1 = mem.ReadU8(c.A2 + 25);
            c.V0 = c.A0 + c.V0;
            if (c.V1 != 0u)
            {
                mem.WriteU8(c.A2 + 13, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.A2 + 13, (byte)c.V0);
                c.V0 = mem.ReadU16(c.A1 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16(c.A2 + 50, (ushort)c.V0);
            }
            c.V1 = 0;
        }
        c.A0 = c.A0 & 0xFF;
        c.A1 = 0x801C0000;
        c.A1 = c.A1 - 15508;
        while (true)
        {
            Interrupts.Poll(c, m);
            if (c.V1 != c.A3)
            {
                c.A2 = mem.ReadU32(c.A1);
                c.V0 = mem.ReadU16(c.A2 + 10);
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 10, (ushort)c.V0);
            }
            c.V1 = c.V1 + 1;
            c.V0 = (int)c.V1 < 5 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.A1 = c.A1 + 4;
        }
        c.A1 = c.A1 + 4;
        c.V1 = 0x801C0000;
        c.V1 = c.V1 - 15516;
        c.V0 = mem.ReadU16(c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.V1, (ushort)c.V0);
    }

    public static bool SEL_EntityCutscene(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        SEL_EntityCutscene_Body(c, m);
        return false;
    }

    private static void SEL_EntityCutscene_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, true);
        c.SP -= 72;
        mem.WriteU32(c.SP + 48, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 64, c.RA);
        mem.WriteU32(c.SP + 60, c.S5);
        mem.WriteU32(c.SP + 56, c.S4);
        mem.WriteU32(c.SP + 52, c.S3);
        mem.WriteU32(c.SP + 44, c.S1);
        mem.WriteU32(c.SP + 40, c.S0);
        c.S5 = c.SP + 32;
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = c.V1 < 8 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 31988);
            switch (c.V0)
            {
                case 0x801B6A48u: goto L0;
                case 0x801B6AB4u: goto L1;
                case 0x801B6AC8u: goto L2;
                case 0x801B6B2Cu: goto L3;
                case 0x801B6B38u: goto L4;
                case 0x801B6BE4u: goto L5;
                case 0x801B6C10u: goto L6;
                case 0x801B6C40u: goto L7;
                case 0x801B6C80u: goto L8;
                case 0x801B6DB8u: goto L10;
                case 0x801B6E30u: goto L11;
                case 0x801B6EC4u: goto L12;
                case 0x801B6EECu: goto L13;
                case 0x801B6F14u: goto L15;
                case 0x801B6F4Cu: goto L16;
                case 0x801B6F94u: goto L18;
                case 0x801B6FF0u: goto L19;
                case 0x801B705Cu: goto L20;
                case 0x801B70BCu: goto L22;
                case 0x801B7108u: goto L23;
                case 0x801B713Cu: goto L24;
                case 0x801B714Cu: goto L25;
                case 0x801B720Cu: goto L26;
                case 0x801B7248u: goto L27;
                case 0x801B7268u: goto L28;
                case 0x801B72A4u: goto L29;
                case 0x801B73B0u: goto L31;
                case 0x801B73E8u: goto L32;
                case 0x801B74ACu: goto L33;
                case 0x801B754Cu: goto L34;
                case 0x801B75E8u: goto L35;
                case 0x801B76C0u: goto L39;
                case 0x801B76C8u: goto L40;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L0:
            c.A0 = 0x80190000;
            c.A0 = c.A0 - 19708;
            c.RA = 0x801B6A58;
            SoTN_sel.SetCutsceneScript_sel(c, m);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0u)
            {
                c.A0 = 0x800000;
                goto L40;
            }
            c.A0 = 0x800000;
            c.A0 = c.A0 | 0x2000;
            c.V0 = mem.ReadU32(c.S2 + 52);
            c.V1 = 1;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15384, 0);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27392, 0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15536, 0);
            c.At = 0x80040000;
            mem.WriteU32(c.At - 14588, c.V1);
            c.V0 = c.V0 | c.A0;
            mem.WriteU32(c.S2 + 52, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V1 = 0x801C0000;
            c.V1 = mem.ReadU32(c.V1 - 15476);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            mem.WriteU32(c.S2 + 100, c.V1);
            goto L40;
        L1:
            c.S4 = 0x801C0000;
            c.S4 = c.S4 - 15510;
            c.S0 = c.S4 - 22;
            c.S1 = c.S4 - 12;
            c.S3 = c.S4 - 18;
        L2:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.S4);
            if (c.V0 != 0u)
            {
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU32(c.V0 - 15536);
                if (c.V0 == 0u)
                {
                    goto L37;
                }
            }
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.A1 = mem.ReadU8(c.V1);
            c.A0 = c.A1 & 0xFFFF;
            c.V0 = c.A0 < 25 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 << 2;
                goto L30;
            }
            c.V0 = c.A0 << 2;
            c.At = 0x801A0000;
            c.At += c.V0;
            c.V0 = mem.ReadU32(c.At + 32020);
            switch (c.V0)
            {
                case 0x801B6AC8u: goto L2;
                case 0x801B6B2Cu: goto L3;
                case 0x801B6B38u: goto L4;
                case 0x801B6BE4u: goto L5;
                case 0x801B6C10u: goto L6;
                case 0x801B6C40u: goto L7;
                case 0x801B6C80u: goto L8;
                case 0x801B6DB8u: goto L10;
                case 0x801B6E30u: goto L11;
                case 0x801B6EC4u: goto L12;
                case 0x801B6EECu: goto L13;
                case 0x801B6F14u: goto L15;
                case 0x801B6F4Cu: goto L16;
                case 0x801B6F94u: goto L18;
                case 0x801B6FF0u: goto L19;
                case 0x801B705Cu: goto L20;
                case 0x801B70BCu: goto L22;
                case 0x801B7108u: goto L23;
                case 0x801B713Cu: goto L24;
                case 0x801B714Cu: goto L25;
                case 0x801B720Cu: goto L26;
                case 0x801B7248u: goto L27;
                case 0x801B7268u: goto L28;
                case 0x801B72A4u: goto L29;
                case 0x801B76C8u: goto L40;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        L3:
            c.V0 = 7;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L40;
        L4:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 != 0u)
            {
                goto L2;
            }
            c.V0 = mem.ReadU16(c.S1 + 8);
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0u)
            {
                mem.WriteU16(c.S1, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S1, (ushort)c.V1);
                c.V0 = mem.ReadU16(c.S1 - 4);
                c.V0 = c.V0 + 12;
                mem.WriteU16(c.S1 - 4, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S1 + 4);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S1 + 4, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 5 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S1 + 4, 0);
            }
            c.RA = 0x801B6BA0;
            SoTN_sel.CutsceneUnk4_sel(c, m);
            c.V1 = mem.ReadU16(c.S1 + 8);
            c.V0 = c.V1 & 1;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 4);
                c.V0 = (int)c.V0 < 4 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 | 1;
                    goto L2;
                }
                c.V0 = c.V1 | 1;
                mem.WriteU16(c.S1 + 8, (ushort)c.V0);
            }
            mem.WriteU16(c.S1 + 6, 0);
            c.V0 = mem.ReadU16(c.S2 + 44);
            mem.WriteU16(c.S2 + 46, 0);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L40;
        L5:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15532);
            c.V1 = c.V0 + 1;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15532, c.V1);
            c.V0 = mem.ReadU8(c.V0);
            c.At = 0x801C0000;
            mem.WriteU8(c.At - 15509, (byte)c.V0);
            goto L2;
        L6:
            c.V1 = mem.ReadU32(c.S4 - 22);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S4 - 22, c.V0);
            c.V0 = mem.ReadU8(c.V1);
            c.V1 = 0x801C0000;
            c.V1 = mem.ReadU32(c.V1 - 15536);
            if (c.V1 != 0u)
            {
                mem.WriteU8(c.S4, (byte)c.V0);
                goto L2;
            }
            mem.WriteU8(c.S4, (byte)c.V0);
            goto L40;
        L7:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 != 0u)
            {
                c.V1 = 8;
                goto L2;
            }
            c.V1 = 8;
            c.S0 = 0x801C0000;
            c.S0 = mem.ReadU32(c.S0 - 15508);
            c.S1 = 0;
            c.S1 = c.S1 + 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.S1 < 5 ? 1u : 0u;
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            goto L40;
        L8:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 != 0u)
            {
                goto L14;
            }
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.S1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S0, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 1);
            c.S0 = mem.ReadU32(c.S0 + 44);
            c.V0 = c.T2 & 1;
            c.V1 = c.S1 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = mem.ReadU8(c.At + 2084);
            c.At = 0x80180000;
            c.At += c.V0;
            c.A1 = mem.ReadU8(c.At + 2088);
            c.At = 0x80180000;
            c.At += c.V1;
            c.V1 = mem.ReadU16(c.At + 2092);
            c.V0 = 0x90;
            mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = c.T2 & 0x80;
            if (c.V0 == 0u)
            {
                mem.WriteU16(c.S0 + 14, (ushort)c.V1);
            }
            else
            {
                mem.WriteU16(c.S0 + 14, (ushort)c.V1);
                c.V1 = c.A0;
                c.V0 = c.V1 + 47;
                goto L9;
            }
            c.V0 = c.A0;
            c.V1 = c.V0 + 47;
        L9:
            mem.WriteU8(c.S0 + 36, (byte)c.V0);
            mem.WriteU8(c.S0 + 12, (byte)c.V0);
            mem.WriteU8(c.S0 + 48, (byte)c.V1);
            mem.WriteU8(c.S0 + 24, (byte)c.V1);
            c.V0 = c.A1;
            c.V1 = c.V0 + 72;
            mem.WriteU8(c.S0 + 25, (byte)c.V0);
            mem.WriteU8(c.S0 + 13, (byte)c.V0);
            mem.WriteU8(c.S0 + 49, (byte)c.V1);
            mem.WriteU8(c.S0 + 37, (byte)c.V1);
            c.V0 = mem.ReadU16(c.S3);
            c.V0 = c.V0 - 0x1E;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4);
            c.V0 = c.V0 + 0x24;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = c.S1 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = mem.ReadU16(c.At + 2104);
            mem.WriteU16(c.S3 + 16, (ushort)c.V0);
            c.RA = 0x801B6D84;
            SoTN_sel.CutsceneUnk1_sel(c, m);
            c.RA = 0x801B6D8C;
            SoTN_sel.CutsceneUnk4_sel(c, m);
            c.A0 = c.S1 & 0xFFFF;
            c.A1 = c.S2;
            c.V0 = 0x1FE;
            mem.WriteU16(c.S0 + 38, (ushort)c.V0);
            mem.WriteU16(c.S0 + 50, 0);
            c.RA = 0x801B6DA4;
            SoTN_sel.DrawCutsceneActorName_sel(c, m);
            c.V0 = 6;
            mem.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = 3;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L40;
        L10:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 != 0u)
            {
                c.V1 = 8;
                goto L2;
            }
            c.V1 = 8;
            c.S0 = 0x801C0000;
            c.S0 = mem.ReadU32(c.S0 - 15508);
            c.S1 = 0;
            c.S1 = c.S1 + 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (int)c.S1 < 5 ? 1u : 0u;
                mem.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S0 = 0x801C0000;
            c.S0 = c.S0 - 15480;
            c.A0 = mem.ReadU32(c.S0);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14412);
            c.RA = 0x801B6E10;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0xFFFFFFFF;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = 6;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15516, (ushort)c.V0);
            c.V0 = 4;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L40;
        L11:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 != 0u)
            {
                goto L14;
            }
            c.V1 = mem.ReadU32(c.S3 - 4);
            c.S0 = mem.ReadU32(c.S3 + 40);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S3 - 4, c.V0);
            c.A0 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S3 - 4, c.V0);
            mem.WriteU16(c.S3, (ushort)c.A0);
            c.V0 = mem.ReadU8(c.V1 + 1);
            mem.WriteU16(c.S3 + 4, (ushort)c.V0);
            c.S0 = mem.ReadU32(c.S0);
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = 17;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 4);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = 81;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            c.V0 = 24;
            mem.WriteU8(c.S0 + 12, 0);
            mem.WriteU16(c.S3 + 12, (ushort)c.V0);
            c.V0 = 5;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            mem.WriteU16(c.S2 + 46, 0);
            goto L40;
        L12:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 != 0u)
            {
                c.V0 = 24;
                goto L2;
            }
            c.V0 = 24;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15516, (ushort)c.V0);
            c.V0 = 6;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L40;
        L13:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 == 0u)
            {
                goto L26;
            }
        L14:
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + 2;
            mem.WriteU32(c.S0, c.V0);
            goto L2;
        L15:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 != 0u)
            {
                goto L2;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14344);
            c.RA = 0x801B6F3C;
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 != 0u)
            {
                goto L2;
            }
            goto L17;
        L16:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 != 0u)
            {
                goto L2;
            }
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14344);
            c.RA = 0x801B6F74;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 1;
            if (c.V0 != c.V1)
            {
                goto L2;
            }
        L17:
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - 1;
            mem.WriteU32(c.S0, c.V0);
            goto L40;
        L18:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S0, c.V0);
            c.A1 = mem.ReadU8(c.V1 + 1);
            c.V0 = c.V1 + 3;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 2);
            c.V0 = c.V1 + 4;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A1;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = mem.ReadU8(c.V1 + 3);
            c.T1 = c.T1 << 4;
            c.A0 = c.T1 | c.A0;
            c.RA = 0x801B6FE8;
            SoTN_sel.SetCutsceneEnd_sel(c, m);
            goto L2;
        L19:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1);
            c.V0 = c.V1 + 3;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2);
            c.A1 = c.V1 + 4;
            mem.WriteU32(c.S0, c.A1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1 + 3);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.At = 0x00100000;
            c.At = c.T1 + c.At;
            c.V1 = mem.ReadU8(c.At);
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.A1;
            goto L21;
        L20:
            c.V1 = mem.ReadU32(c.S0);
        L21:
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1);
            c.V0 = c.V1 + 3;
            mem.WriteU32(c.S0, c.V0);
            c.V0 = mem.ReadU8(c.V1 + 2);
            c.V1 = 0x801C0000;
            c.V1 = mem.ReadU32(c.V1 - 15532);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = mem.ReadU8(c.V1);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.V0;
            c.V0 = 0x00100000;
            c.V0 = c.T1 + c.V0;
            mem.WriteU32(c.S0, c.V0);
            goto L2;
        L22:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15532);
            c.A0 = 0x801C0000;
            c.A0 = mem.ReadU32(c.A0 - 15384);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = c.A0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0u)
            {
                c.V0 = 1;
                goto L38;
            }
            c.V0 = 1;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = ~c.V0;
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 & c.A0;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15384, c.V0);
            c.V1 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V1);
            goto L2;
        L23:
            c.V1 = mem.ReadU32(c.S0);
            c.A0 = 0x801C0000;
            c.A0 = mem.ReadU32(c.A0 - 15384);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V0 = c.V0 | c.A0;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15384, c.V0);
            goto L2;
        L24:
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15472, 0);
            goto L2;
        L25:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 == 0u)
            {
                c.A1 = 1;
            }
            else
            {
                c.A1 = 1;
                c.V0 = mem.ReadU32(c.S0);
                c.V0 = c.V0 + 5;
                mem.WriteU32(c.S0, c.V0);
                goto L2;
            }
            c.V1 = mem.ReadU32(c.S0);
            c.A2 = 0;
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.T1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S0, c.V0);
            c.T0 = mem.ReadU8(c.V1 + 1);
            c.V0 = c.V1 + 3;
            mem.WriteU32(c.S0, c.V0);
            c.A3 = mem.ReadU8(c.V1 + 2);
            c.V0 = c.V1 + 4;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 3);
            c.V0 = c.V1 + 5;
            mem.WriteU32(c.S0, c.V0);
            c.T2 = mem.ReadU8(c.V1 + 4);
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.T0;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A3;
            c.T1 = c.T1 << 4;
            c.T1 = c.T1 | c.A0;
            c.A0 = 0x00100000;
            c.A0 = c.T1 + c.A0;
            c.V0 = c.T2 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A3 = mem.ReadU16(c.At + 2100);
            c.V0 = 0x100;
            mem.WriteU32(c.SP + 16, c.V0);
            c.V0 = 48;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 72;
            mem.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801B7204;
            SoTN_main.LoadTPage(c, m);
            goto L2;
        L26:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.A1 = mem.ReadU8(c.V1);
            c.V0 = c.V1 + 2;
            mem.WriteU32(c.S0, c.V0);
            c.A0 = mem.ReadU8(c.V1 + 1);
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14372);
            c.A1 = c.A1 << 4;
            c.A0 = c.A0 | c.A1;
            c.RA = 0x801B7240;
            Dispatcher.Call(c, m, c.V0);
            goto L2;
        L27:
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15384, 0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15536, 0);
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27392, 0);
            goto L2;
        L28:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V1 + 1;
            mem.WriteU32(c.S0, c.V0);
            c.V1 = mem.ReadU8(c.V1);
            c.V0 = 1;
            c.V0 = c.V0 << ((int)c.V1 & 31);
            c.V1 = 0x801C0000;
            c.V1 = mem.ReadU32(c.V1 - 15384);
            c.V0 = ~c.V0;
            c.V0 = c.V0 & c.V1;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15384, c.V0);
            goto L2;
        L29:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15532);
            c.V1 = mem.ReadU8(c.V0);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15384);
            c.V0 = c.V0 >> ((int)c.V1 & 31);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0u)
            {
                goto L38;
            }
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 + 1;
            mem.WriteU32(c.S0, c.V0);
            goto L2;
        L30:
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU32(c.V0 - 15536);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 + 2;
            }
            else
            {
                c.V0 = c.V1 + 2;
                mem.WriteU32(c.S0, c.V0);
                goto L2;
            }
            c.V0 = mem.ReadU8(c.S0 + 23);
            mem.WriteU8(c.S0 + 22, (byte)c.V0);
            c.V0 = 32;
            if (c.A0 != c.V0)
            {
                c.A0 = c.S5;
            }
            else
            {
                c.A0 = c.S5;
                c.V1 = 0x801C0000;
                c.V1 = c.V1 - 15522;
                c.V0 = mem.ReadU16(c.V1);
                c.V0 = c.V0 + 2;
                mem.WriteU16(c.V1, (ushort)c.V0);
                goto L40;
            }
            c.V0 = c.A1 & 0xF;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + 896;
            mem.WriteU16(c.A0, (ushort)c.V0);
            c.V0 = c.A1 & 0xF0;
            c.V0 = c.V0 >> 1;
            c.V0 = c.V0 + 240;
            mem.WriteU16(c.A0 + 2, (ushort)c.V0);
            c.V0 = 2;
            mem.WriteU16(c.A0 + 4, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU16(c.A0 + 6, (ushort)c.V0);
            c.V0 = 0x801C0000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 15518);
            c.A1 = 0x801C0000;
            c.A1 = (uint)(short)mem.ReadU16(c.A1 - 15522);
            c.A2 = c.V0 << 1;
            c.A2 = c.A2 + c.V0;
            c.A2 = c.A2 << 2;
            c.A2 = c.A2 + 384;
            c.A2 = c.A2 << 16;
            c.A2 = (uint)((int)c.A2 >> 16);
            c.RA = 0x801B7390;
            if (!DialogueGlyphs.Draw(c, mem))
            {
                SoTN_main.MoveImage(c, m);
            }
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU16(c.V0 - 15522);
            c.V0 = c.V0 + 2;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15522, (ushort)c.V0);
            goto L40;
        L31:
            c.A0 = 2;
            c.A1 = c.S2;
            c.RA = 0x801B73BC;
            SoTN_sel.ScaleCutsceneAvatar_sel(c, m);
            c.V0 = 0x801C0000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 15516);
            c.V0 = (int)c.V0 < 6 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                goto L40;
            }
            c.V0 = mem.ReadU16(c.S2 + 44);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L40;
        L32:
            c.S0 = 0x801C0000;
            c.S0 = mem.ReadU32(c.S0 - 15488);
            c.V0 = mem.ReadU16(c.S0 + 32);
            c.A0 = mem.ReadU16(c.S0 + 44);
            c.V1 = mem.ReadU16(c.S0 + 22);
            c.A1 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 - 4;
            c.A0 = c.A0 + 4;
            c.V1 = c.V1 - 6;
            c.A1 = c.A1 + 6;
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)c.A0);
            mem.WriteU16(c.S0 + 20, (ushort)c.A0);
            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10, (ushort)c.V1);
            mem.WriteU16(c.S0 + 46, (ushort)c.A1);
            mem.WriteU16(c.S0 + 34, (ushort)c.A1);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU16(c.V0 - 15516);
            c.V0 = c.V0 - 1;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15516, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 1;
                goto L40;
            }
            c.V0 = 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            c.V1 = 0x801C0000;
            c.V1 = mem.ReadU32(c.V1 - 15480);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0u)
            {
                goto L40;
            }
            mem.WriteU16(c.S0 + 50, 0);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.S0 = mem.ReadU32(c.S0);
                if (c.S0 == 0u)
                {
                    goto L40;
                }
                mem.WriteU16(c.S0 + 50, 0);
            }
        L33:
            c.S0 = 0x801C0000;
            c.S0 = mem.ReadU32(c.S0 - 15488);
            c.V0 = mem.ReadU16(c.S0 + 32);
            c.A0 = mem.ReadU16(c.S0 + 44);
            c.V1 = mem.ReadU16(c.S0 + 22);
            c.A1 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 4;
            c.A0 = c.A0 - 4;
            c.V1 = c.V1 + 6;
            c.A1 = c.A1 - 6;
            mem.WriteU16(c.S0 + 32, (ushort)c.V0);
            mem.WriteU16(c.S0 + 8, (ushort)c.V0);
            mem.WriteU16(c.S0 + 44, (ushort)c.A0);
            mem.WriteU16(c.S0 + 20, (ushort)c.A0);
            mem.WriteU16(c.S0 + 22, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10, (ushort)c.V1);
            mem.WriteU16(c.S0 + 46, (ushort)c.A1);
            mem.WriteU16(c.S0 + 34, (ushort)c.A1);
            c.V1 = 0x801C0000;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 - 15528);
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20);
            c.A0 = c.V1;
            c.V1 = c.V1 - 2;
            c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 - 3;
            }
            else
            {
                c.V0 = c.A0 - 3;
                mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            }
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU16(c.V0 - 15516);
            c.V0 = c.V0 - 1;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15516, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0u)
            {
                c.V0 = 1;
                goto L40;
            }
            c.V0 = 1;
            mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            goto L40;
        L34:
            c.S0 = 0x801C0000;
            c.S0 = mem.ReadU32(c.S0 - 15488);
            c.V0 = 1;
            c.At = 0x801D0000;
            mem.WriteU32(c.At + 27392, c.V0);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU16(c.V0 - 15516);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - 1;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15516, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 12 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.S0 = mem.ReadU32(c.S0);
                c.V1 = mem.ReadU8(c.S0 + 12);
                c.V0 = c.V1 + 20;
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU16(c.V0 - 15516);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 + 21;
                    goto L40;
                }
                c.V0 = c.V1 + 21;
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                goto L40;
            }
            if (c.V1 != 0u)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
            }
            c.V0 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 + 6;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
            goto L40;
        L35:
            c.S0 = 0x801C0000;
            c.S0 = mem.ReadU32(c.S0 - 15488);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU16(c.V0 - 15516);
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = c.V0 - 1;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15516, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V1 < 12 ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.S0 = mem.ReadU32(c.S0);
                c.V1 = mem.ReadU8(c.S0 + 12);
                c.V0 = c.V1 + 236;
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 0x801C0000;
                c.V0 = mem.ReadU16(c.V0 - 15516);
                c.V0 = c.V0 & 1;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 - 21;
                    goto L40;
                }
                c.V0 = c.V1 - 21;
                mem.WriteU8(c.S0 + 12, (byte)c.V0);
                goto L40;
            }
            if (c.V1 != 0u)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                mem.WriteU16(c.S2 + 44, (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                goto L36;
            }
            c.V0 = mem.ReadU16(c.S0 + 46);
            c.V0 = c.V0 - 6;
            mem.WriteU16(c.S0 + 46, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        L36:
            c.S0 = mem.ReadU32(c.S0);
            c.V0 = 8;
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto L40;
        L37:
            c.V0 = mem.ReadU8(c.S4);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S4, (byte)c.V0);
            goto L40;
        L38:
            c.V1 = 0x801C0000;
            c.V1 = c.V1 - 15532;
            c.V0 = mem.ReadU32(c.V1);
            c.V0 = c.V0 - 1;
            mem.WriteU32(c.V1, c.V0);
            goto L40;
        L39:
            c.At = 0x80040000;
            mem.WriteU32(c.At - 14588, 0);
        }
    L40:
        c.RA = mem.ReadU32(c.SP + 64);
        c.S5 = mem.ReadU32(c.SP + 60);
        c.S4 = mem.ReadU32(c.SP + 56);
        c.S3 = mem.ReadU32(c.SP + 52);
        c.S2 = mem.ReadU32(c.SP + 48);
        c.S1 = mem.ReadU32(c.SP + 44);
        c.S0 = mem.ReadU32(c.SP + 40);
        c.SP += 72;
    }

    public static bool func_801B76F0(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        func_801B76F0_Body(c, m);
        return false;
    }

    private static void func_801B76F0_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, false);
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = 6;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        mem.WriteU32(c.SP + 20, c.RA);
        c.A1 = 32;
        c.RA = 0x801B7714;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x801C0000;
        c.A0 = c.A0 - 15504;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.V1 == c.V0)
        {
            mem.WriteU32(c.A0, c.V1);
        }
        else
        {
            mem.WriteU32(c.A0, c.V1);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.V0 = c.V0 + c.V1;
            c.A1 = c.V0;
            c.A2 = 0;
            c.T1 = 9;
            c.T0 = 248;
            c.A3 = 8;
            c.V0 = 512;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15522, (ushort)c.V0);
            c.V0 = 523;
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15532, c.S0);
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15524, (ushort)c.V0);
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15520, 0);
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15518, 0);
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15516, 0);
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15514, 0);
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15512, 0);
            c.At = 0x801C0000;
            mem.WriteU32(c.At - 15508, c.A1);
            c.V0 = c.A2 & 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.V0 == 0u)
                {
                    c.V0 = 24;
                }
                else
                {
                    c.V0 = 24;
                    mem.WriteU16(c.A1 + 26, (ushort)c.T1);
                    mem.WriteU16(c.A1 + 8, (ushort)c.T0);
                    goto L0;
                }
                mem.WriteU16(c.A1 + 26, (ushort)c.A3);
                mem.WriteU16(c.A1 + 8, (ushort)c.V0);
            L0:
                c.V1 = c.A2 << 16;
                c.A0 = c.A2 + 1;
                c.A2 = c.A0;
                c.V1 = (uint)((int)c.V1 >> 17);
                c.V0 = c.V1 << 4;
                mem.WriteU8(c.A1 + 13, (byte)c.V0);
                c.V0 = 240;
                mem.WriteU8(c.A1 + 24, (byte)c.V0);
                c.V0 = 16;
                mem.WriteU8(c.A1 + 25, (byte)c.V0);
                c.V0 = c.V1 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 + 240;
                mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                c.V0 = 417;
                mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                c.V0 = 3;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A0 = (int)c.A0 < 32 ? 1u : 0u;
                mem.WriteU8(c.A1 + 12, 0);
                mem.WriteU16(c.A1 + 20, 0);
                mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                mem.WriteU16(c.A1 + 50, 0);
                c.A1 = mem.ReadU32(c.A1);
                if (c.A0 == 0u)
                {
                    break;
                }
                c.V0 = c.A2 & 1;
            }
            c.V0 = c.A2 & 1;
            c.V0 = 1;
            goto L1;
        }
        mem.WriteU32(c.A0, 0);
        c.V0 = 0;
    L1:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    public static bool func_801B786C(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, false))
        {
            return true;
        }
        func_801B786C_Body(c, m);
        return false;
    }

    private static void func_801B786C_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, false);
        c.SP -= 32;
        c.V0 = 0x200;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 12);
        mem.WriteU16(c.SP + 16, (ushort)c.V0);
        c.V0 = 0x80;
        mem.WriteU16(c.SP + 20, (ushort)c.V0);
        c.V0 = 0x10;
        mem.WriteU16(c.SP + 18, (ushort)c.A0);
        c.A0 = c.SP + 16;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.RA);
        mem.WriteU16(c.SP + 22, (ushort)c.V0);
        c.RA = 0x801B78AC;
        DialogueGlyphs.Clear(c, mem);
        c.RA = mem.ReadU32(c.SP + 24);
        c.SP += 32;
    }

    public static bool func_801B79D4(CpuContext c, IMemory m)
    {
        if (!ScriptMemory.Enabled("sel", m, true))
        {
            return true;
        }
        func_801B79D4_Body(c, m);
        return false;
    }

    private static void func_801B79D4_Body(CpuContext c, IMemory m)
    {
        var mem = new ScriptMemory(m, "sel", 0x801BC354, false);
        c.SP -= 88;
        mem.WriteU32(c.SP + 64, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 84, c.RA);
        mem.WriteU32(c.SP + 80, c.S4);
        mem.WriteU32(c.SP + 76, c.S3);
        mem.WriteU32(c.SP + 72, c.S2);
        mem.WriteU32(c.SP + 68, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 != 0u)
                {
                    goto L8;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 7;
                    goto L8;
                }
                c.V0 = 7;
                if (c.V1 != c.V0)
                {
                    goto L8;
                }
                goto L6;
            }
            c.A0 = 0x80190000;
            c.A0 = c.A0 - 17324;
            c.RA = 0x801B7A48;
            SoTN_sel.func_801B76F0(c, m);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0u)
            {
                c.A0 = 0;
                goto L8;
            }
            c.A0 = 0;
            c.S2 = 0;
            c.A1 = 0x801C0000;
            c.A1 = c.A1 - 15504;
            c.S1 = c.A1 - 28;
            c.S4 = 0x801C0000;
            c.S4 = c.S4 - 20232;
            c.S3 = c.A1 - 16;
            c.V0 = mem.ReadU32(c.S0 + 52);
            c.V1 = 0x800000;
            c.V0 = c.V0 | c.V1;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V1 = mem.ReadU32(c.A1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
            mem.WriteU32(c.S0 + 100, c.V1);
            c.RA = 0x801B7A98;
            SoTN_sel.func_801B786C(c, m);
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = mem.ReadU32(c.S1);
                c.V0 = c.A0 + 1;
                mem.WriteU32(c.S1, c.V0);
                c.A2 = mem.ReadU8(c.A0);
                c.V0 = 1;
                c.V1 = c.A2 & 0xFFFF;
                if (c.V1 == c.V0)
                {
                    c.V0 = c.A0 + 2;
                    goto L7;
                }
                c.V0 = c.A0 + 2;
                c.A0 = c.A2;
                c.RA = 0x801B7AC4;
                Dispatcher.Call(c, m, 0x801B78BC);
                c.A0 = c.V0;
                if (c.A0 == 0u)
                {
                    c.V1 = c.S2 & 0xFFFF;
                }
                else
                {
                    c.V1 = c.S2 & 0xFFFF;
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 = c.V0 << 5;
                    c.V1 = c.V0 + c.S4;
                    c.A1 = 0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = mem.ReadU16(c.A0);
                        c.A0 = c.A0 + 2;
                        c.A1 = c.A1 + 1;
                        mem.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = (int)c.A1 < 48 ? 1u : 0u;
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V1 = c.V1 + 2;
                    }
                    c.V1 = c.V1 + 2;
                    c.V0 = c.S2 & 0xFFFF;
                    c.A0 = c.V0 << 1;
                    c.A0 += c.V0;
                    c.A0 = c.A0 << 5;
                    c.A0 = c.A0 + c.S4;
                    c.A1 = 0;
                    c.A2 = 0;
                    c.V0 = 12;
                    mem.WriteU32(c.SP + 20, c.V0);
                    c.V0 = 16;
                    mem.WriteU32(c.SP + 24, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S3);
                    c.A3 = (uint)(short)mem.ReadU16(c.S3 - 4);
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 & 0xFFFF;
                    mem.WriteU32(c.SP + 16, c.V0);
                    c.RA = 0x801B7B44;
                    SoTN_main.LoadTPage(c, m);
                    c.A0 = mem.ReadU16(c.S3 - 4);
                    c.V0 = mem.ReadU16(c.S3 - 2);
                    c.V1 = c.A0 + 3;
                    c.V0 = c.V1 - c.V0;
                    c.V0 = c.V0 - 56;
                    c.V0 = c.V0 & 0xFFFF;
                    c.V0 = c.V0 < 8 ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        mem.WriteU16(c.S3 - 4, (ushort)c.V1);
                    }
                    else
                    {
                        mem.WriteU16(c.S3 - 4, (ushort)c.V1);
                        c.V0 = c.A0 + 11;
                        mem.WriteU16(c.S3 - 4, (ushort)c.V0);
                    }
                    c.S2 = c.S2 + 1;
                    continue;
                }
                c.A0 = mem.ReadU16(c.S1 + 8);
                c.V0 = mem.ReadU16(c.S1 + 10);
                c.V1 = c.A0 + 2;
                c.V0 = c.V1 - c.V0;
                c.V0 = c.V0 - 56;
                c.V0 = c.V0 & 0xFFFF;
                c.V0 = c.V0 < 8 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S1 + 8, (ushort)c.V1);
                }
                else
                {
                    mem.WriteU16(c.S1 + 8, (ushort)c.V1);
                    c.V0 = c.A0 + 10;
                    mem.WriteU16(c.S1 + 8, (ushort)c.V0);
                }
            }
        }
        c.A3 = 0x801C0000;
        c.A3 = c.A3 - 15518;
        c.V0 = mem.ReadU16(c.A3);
        if (c.V0 == 0u)
        {
            goto L8;
        }
        c.A0 = mem.ReadU32(c.A3 - 14);
        c.V0 = c.A0 + 1;
        mem.WriteU32(c.A3 - 14, c.V0);
        c.A2 = mem.ReadU8(c.A0);
        c.V0 = 1;
        c.V1 = c.A2 & 0xFFFF;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.V0 = 0;
                    goto L0;
                }
                c.V0 = 0;
                c.V0 = c.A2 & 0x80;
                goto L4;
            }
            c.V0 = 2;
            if (c.V1 == c.V0)
            {
                c.V0 = 3;
                goto L1;
            }
            c.V0 = 3;
            if (c.V1 == c.V0)
            {
                c.V0 = c.A0 + 2;
                goto L2;
            }
            c.V0 = c.A0 + 2;
            c.V0 = c.A2 & 0x80;
            goto L4;
        L0:
            c.V1 = 7;
            mem.WriteU16(c.S0 + 44, (ushort)c.V1);
            c.V1 = 1024;
            mem.WriteU16(c.A3 + 4, (ushort)c.V1);
            goto L9;
        }
        c.V0 = c.A0 + 2;
        mem.WriteU32(c.A3 - 14, c.V0);
        c.V1 = mem.ReadU8(c.A0 + 1);
        c.A0 = 0x801C0000;
        c.A0 = mem.ReadU16(c.A0 - 15522);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU16(c.V0 - 15520);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 + 1;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15520, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 16 ? 1u : 0u;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15524, (ushort)c.V1);
        if (c.V0 == 0u)
        {
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15520, 0);
        }
        mem.WriteU16(c.A3, 0);
        c.V0 = 0;
        goto L9;
    L1:
        c.V0 = c.A0 + 2;
        mem.WriteU32(c.A3 - 14, c.V0);
        c.V1 = mem.ReadU8(c.A0 + 1);
        c.A0 = 0x801C0000;
        c.A0 = mem.ReadU16(c.A0 - 15522);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU16(c.V0 - 15520);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 + 1;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15520, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 16 ? 1u : 0u;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15524, (ushort)c.V1);
        if (c.V0 != 0u)
        {
            c.A1 = 0;
        }
        else
        {
            c.A1 = 0;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15520, 0);
        }
        c.V0 = 0x801C0000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 - 15520);
        c.A0 = mem.ReadU32(c.A3 + 10);
        if ((int)c.V0 > 0)
        {
            c.V1 = c.V0;
            c.A1 = c.A1 + 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = mem.ReadU32(c.A0);
                c.V0 = (int)c.A1 < (int)c.V1 ? 1u : 0u;
                c.A0 = mem.ReadU32(c.A0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 1;
            }
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 - 1;
        }
        c.V0 = mem.ReadU16(c.A0 + 10);
        c.A0 = 0x801C0000;
        c.A0 = mem.ReadU32(c.A0 - 15508);
        if (c.A0 == 0u)
        {
            c.V0 = c.V0 << 16;
        }
        else
        {
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.A0 + 10);
                c.A1 = c.V0;
                c.V0 = (int)c.V0 < (int)c.A2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.A1 + 6;
                }
                else
                {
                    c.V0 = c.A1 + 6;
                    c.V1 = mem.ReadU16(c.A0 + 20);
                    mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.V1 = c.V1 + 6;
                    mem.WriteU16(c.A0 + 20, (ushort)c.V1);
                }
                c.A0 = mem.ReadU32(c.A0);
            } while (c.A0 != 0u);
        }
        c.V0 = 0;
        c.V1 = 0x801C0000;
        c.V1 = c.V1 - 15514;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15518, 0);
        c.A0 = mem.ReadU16(c.V1);
        c.A1 = 0x801C0000;
        c.A1 = mem.ReadU16(c.A1 - 15516);
        c.A0 = c.A0 + 24;
        c.A1 = c.A1 + 6;
        goto L3;
    L2:
        mem.WriteU32(c.A3 - 14, c.V0);
        c.V1 = mem.ReadU8(c.A0 + 1);
        c.A0 = 0x801C0000;
        c.A0 = mem.ReadU16(c.A0 - 15522);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU16(c.V0 - 15520);
        c.V1 = c.V1 + c.A0;
        c.V0 = c.V0 + 1;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15520, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 16 ? 1u : 0u;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15524, (ushort)c.V1);
        if (c.V0 != 0u)
        {
            c.A1 = 0;
        }
        else
        {
            c.A1 = 0;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15520, 0);
        }
        c.V0 = 0x801C0000;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 - 15520);
        c.A0 = mem.ReadU32(c.A3 + 10);
        if ((int)c.V0 > 0)
        {
            c.V1 = c.V0;
            c.A1 = c.A1 + 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = mem.ReadU32(c.A0);
                c.V0 = (int)c.A1 < (int)c.V1 ? 1u : 0u;
                c.A0 = mem.ReadU32(c.A0);
                if (c.V0 == 0u)
                {
                    break;
                }
                c.A1 = c.A1 + 1;
            }
            c.A1 = c.A1 + 1;
            c.A1 = c.A1 - 1;
        }
        c.V0 = mem.ReadU16(c.A0 + 10);
        c.A0 = 0x801C0000;
        c.A0 = mem.ReadU32(c.A0 - 15508);
        if (c.A0 == 0u)
        {
            c.V0 = c.V0 << 16;
        }
        else
        {
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)(short)mem.ReadU16(c.A0 + 10);
                c.A1 = c.V0;
                c.V0 = (int)c.V0 < (int)c.A2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.A1 + 12;
                }
                else
                {
                    c.V0 = c.A1 + 12;
                    c.V1 = mem.ReadU16(c.A0 + 20);
                    mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.V1 = c.V1 + 12;
                    mem.WriteU16(c.A0 + 20, (ushort)c.V1);
                }
                c.A0 = mem.ReadU32(c.A0);
            } while (c.A0 != 0u);
        }
        c.V0 = 0;
        c.V1 = 0x801C0000;
        c.V1 = c.V1 - 15514;
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15518, 0);
        c.A0 = mem.ReadU16(c.V1);
        c.A1 = 0x801C0000;
        c.A1 = mem.ReadU16(c.A1 - 15516);
        c.A0 = c.A0 + 48;
        c.A1 = c.A1 + 12;
    L3:
        mem.WriteU16(c.V1, (ushort)c.A0);
        c.At = 0x801C0000;
        mem.WriteU16(c.At - 15516, (ushort)c.A1);
        goto L9;
    L4:
        if (c.V0 == 0u)
        {
            c.A1 = 0;
        }
        else
        {
            c.A1 = 0;
            c.V1 = 0x801C0000;
            c.V1 = c.V1 - 15532;
            c.A0 = mem.ReadU32(c.V1);
            c.V0 = c.A0 + 1;
            mem.WriteU32(c.V1, c.V0);
            c.V1 = mem.ReadU8(c.A0);
            c.V0 = c.A2 << 8;
            c.A2 = c.V1 | c.V0;
            c.V0 = 0x80040000;
            c.V0 = mem.ReadU32(c.V0 - 14336);
            c.A0 = c.A2 & 0xFFFF;
            c.RA = 0x801B7EDC;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.V0;
            goto L5;
        }
        c.A0 = c.A2 & 0xFF;
        c.RA = 0x801B7EEC;
        Dispatcher.Call(c, m, 0x801B78BC);
        c.A0 = c.V0;
    L5:
        if (c.A0 == 0u)
        {
            c.A1 = 0;
        }
        else
        {
            c.A1 = 0;
            c.A2 = 0;
            c.V0 = 12;
            mem.WriteU32(c.SP + 20, c.V0);
            c.V0 = 16;
            mem.WriteU32(c.SP + 24, c.V0);
            c.V0 = 0x801C0000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 - 15520);
            c.A3 = 0x801C0000;
            c.A3 = (uint)(short)mem.ReadU16(c.A3 - 15524);
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 & 0xFFFF;
            mem.WriteU32(c.SP + 16, c.V0);
            c.RA = 0x801B7F2C;
            SoTN_main.LoadTPage(c, m);
            c.A0 = 0x801C0000;
            c.A0 = mem.ReadU16(c.A0 - 15524);
            c.V0 = 0x801C0000;
            c.V0 = mem.ReadU16(c.V0 - 15522);
            c.V1 = c.A0 + 3;
            c.V0 = c.V1 - c.V0;
            c.V0 = c.V0 - 56;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = c.V0 < 8 ? 1u : 0u;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15524, (ushort)c.V1);
            if (c.V0 == 0u)
            {
                c.V0 = c.A0 + 11;
                goto L8;
            }
            c.V0 = c.A0 + 11;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15524, (ushort)c.V0);
            goto L8;
        }
        c.A1 = 0x801C0000;
        c.A1 = c.A1 - 15524;
        c.A0 = mem.ReadU16(c.A1);
        c.V0 = 0x801C0000;
        c.V0 = mem.ReadU16(c.V0 - 15522);
        c.V1 = c.A0 + 3;
        c.V0 = c.V1 - c.V0;
        c.V0 = c.V0 - 56;
        c.V0 = c.V0 & 0xFFFF;
        c.V0 = c.V0 < 8 ? 1u : 0u;
        if (c.V0 == 0u)
        {
            mem.WriteU16(c.A1, (ushort)c.V1);
            goto L8;
        }
        mem.WriteU16(c.A1, (ushort)c.V1);
        c.V0 = c.A0 + 11;
        mem.WriteU16(c.A1, (ushort)c.V0);
        goto L8;
    L6:
        c.V1 = 0x801C0000;
        c.V1 = c.V1 - 15514;
        c.A0 = mem.ReadU16(c.V1);
        c.A0 = c.A0 - 1;
        c.V0 = c.A0 & 0xFFFF;
        c.V0 = c.V0 < 1 ? 1u : 0u;
        mem.WriteU16(c.V1, (ushort)c.A0);
        goto L9;
    L7:
        mem.WriteU32(c.S1, c.V0);
        c.V0 = mem.ReadU8(c.A0 + 1);
        c.V1 = mem.ReadU16(c.S1 + 12);
        c.A0 = mem.ReadU16(c.S1 + 10);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        mem.WriteU16(c.S1 + 12, (ushort)c.V1);
    L8:
        c.S0 = 0x801C0000;
        c.S0 = c.S0 - 15514;
        c.V0 = mem.ReadU16(c.S0);
        if (c.V0 == 0u)
        {
            c.A0 = 0x801C0000;
            c.A0 = (uint)(short)mem.ReadU16(c.A0 - 15520);
            c.RA = 0x801B8018;
            SoTN_sel.func_801B786C(c, m);
            c.V0 = 1;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15518, (ushort)c.V0);
            c.V0 = 76;
            mem.WriteU16(c.S0, (ushort)c.V0);
        }
        c.V0 = mem.ReadU16(c.S0);
        c.V1 = 0x801C0000;
        c.V1 = mem.ReadU16(c.V1 - 15512);
        c.V0 = c.V0 - 1;
        if (c.V1 != 0u)
        {
            mem.WriteU16(c.S0, (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(c.S0, (ushort)c.V0);
            c.A0 = 0x801C0000;
            c.A0 = mem.ReadU32(c.A0 - 15508);
            c.A1 = 0;
            c.A3 = 0xFFFFFFED;
            c.A2 = c.S0 - 2;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A0 + 10);
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != c.A3)
                {
                    c.A1 = c.A1 + 1;
                }
                else
                {
                    c.A1 = c.A1 + 1;
                    c.V0 = mem.ReadU16(c.A2);
                    c.V1 = mem.ReadU16(c.A0 + 20);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 + 285;
                    mem.WriteU16(c.A0 + 10, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.A2);
                    mem.WriteU16(c.A0 + 20, (ushort)c.V0);
                }
                c.A0 = mem.ReadU32(c.A0);
                c.V0 = (int)c.A1 < 32 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    break;
                }
                c.V0 = 4;
            }
            c.V0 = 4;
            c.At = 0x801C0000;
            mem.WriteU16(c.At - 15512, (ushort)c.V0);
        }
        c.A0 = 0x801C0000;
        c.A0 = c.A0 - 15512;
        c.V1 = mem.ReadU16(c.A0);
        c.V0 = 0;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.A0, (ushort)c.V1);
    L9:
        c.RA = mem.ReadU32(c.SP + 84);
        c.S4 = mem.ReadU32(c.SP + 80);
        c.S3 = mem.ReadU32(c.SP + 76);
        c.S2 = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP += 88;
    }
}
