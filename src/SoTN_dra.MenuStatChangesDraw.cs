using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;

namespace Recompiled;

public static unsafe partial class SoTN_dra
{
#if false // Left out of the build (see README): needs MenuDrawStr, itself left out
    /// <summary>
    /// Draws the new-value column and change arrows, but only when the byte at 0x80137692 is zero
    /// and the word at 0x80137948 is non-zero. Otherwise it just restores the saved registers. All
    /// draws use the 30-byte menu record at 0x80137658 (index 2 of the table MenuDrawStats indexes)
    /// as the fourth argument.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MenuStatChangesDraw(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var M = (PSMemory)m;
        // Function: MenuStatChangesDraw
        c.SP = c.SP - 0x30;
        c.A3 = 0x80137692;
        M.WriteU32(c.SP + 0x2C, c.RA);
        M.WriteU32(c.SP + 0x28, c.S6);
        M.WriteU32(c.SP + 0x24, c.S5);
        M.WriteU32(c.SP + 0x20, c.S4);
        M.WriteU32(c.SP + 0x1C, c.S3);
        M.WriteU32(c.SP + 0x18, c.S2);
        M.WriteU32(c.SP + 0x14, c.S1);
        M.WriteU32(c.SP + 0x10, c.S0);
        c.V0 = M.ReadU8(c.A3 + 0x0);
        if (c.V0 == 0)
        {
            c.V0 = M.ReadU32(0x80137948);
            if (c.V0 == 0)
            {
                c.A1 = 0x154;
            }
            else
            {
                c.A1 = 0x154;
                c.A2 = 0x50;
                // S5 = 0x80137692 - 0x3A = 0x80137658, the record pointer passed as A3 to every
                // draw call.
                c.S5 = c.A3 - 0x3A;
                c.A3 = c.S5 + 0x0;
                c.S6 = 0x108;
                c.A0 = M.ReadU32(0x8013792C);
                c.S4 = 0;
                c.RA = 0x800F732C;
                MenuDrawInt(c, m);
                // Each of the first three rows draws the new value at x 0x154 and the arrow glyph
                // at x 0x13C. StatChangeArrow compares the current 16-bit value (A0) against the
                // new one (A1), and its low byte is used directly as the character code.
                c.S0 = 0x80097C1C;
                c.A0 = M.ReadU16(c.S0 + 0x0);
                c.A1 = M.ReadU16(0x8013792C);
                // S3 = 0x80097BC8 and S2 = 0x80097BB8 give the two per-row addends for the loop
                // below. MenuDrawStats draws the same pair as a value plus a signed adjustment.
                c.S3 = c.S0 - 0x54;
                c.RA = 0x800F7348;
                StatChangeArrow(c, m);
                c.A0 = c.V0 & 0xFF;
                c.A1 = 0x13C;
                c.A2 = 0x50;
                c.A3 = c.S5 + 0x0;
                c.RA = 0x800F735C;
                MenuDrawChar(c, m);
                c.A1 = 0x154;
                c.A2 = 0x5A;
                c.A0 = M.ReadU32(0x80137930);
                c.A3 = c.S5 + 0x0;
                c.RA = 0x800F7374;
                MenuDrawInt(c, m);
                c.A0 = M.ReadU16(0x80097C20);
                c.A1 = M.ReadU16(0x80137930);
                c.S2 = c.S0 - 0x64;
                c.RA = 0x800F738C;
                StatChangeArrow(c, m);
                c.A0 = c.V0 & 0xFF;
                c.A1 = 0x13C;
                c.A2 = 0x5A;
                c.A3 = c.S5 + 0x0;
                c.RA = 0x800F73A0;
                MenuDrawChar(c, m);
                c.A1 = 0x154;
                c.A2 = 0x6A;
                c.A0 = M.ReadU32(0x80137934);
                c.A3 = c.S5 + 0x0;
                c.RA = 0x800F73B8;
                MenuDrawInt(c, m);
                c.A0 = M.ReadU16(0x80097C24);
                c.A1 = M.ReadU16(0x80137934);
                c.S1 = 0x22;
                c.RA = 0x800F73D0;
                StatChangeArrow(c, m);
                c.A0 = c.V0 & 0xFF;
                c.A1 = 0x13C;
                c.A2 = 0x6A;
                c.A3 = c.S5 + 0x0;
                c.RA = 0x800F73E4;
                MenuDrawChar(c, m);
                // Four rows (i = 0..3), y = 0x22, 0x2C, 0x36, 0x40. A1 is set before the loop and
                // again at the end of each pass because every call below overwrites it.
                c.A1 = c.S6 + 0x0;
                do
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A2 = c.S1 + 0x0;
                    c.A3 = c.S5 + 0x0;
                    // S0 keeps i*4 from before the increment, so the label and the new-value slot
                    // use the same index. Example: i = 2 reads the label pointer at 0x800A8264 and
                    // the new value at 0x80137940.
                    c.S0 = c.S4 << 2;
                    c.At = (uint)(0x800B0000 + c.S0);
                    c.A0 = M.ReadU32(c.At - 0x7DA4);
                    c.S4 = c.S4 + 0x1;
                    c.RA = 0x800F7408;
                    MenuDrawStr(c, m);
                    c.A1 = c.S6 + 0x2C;
                    c.A2 = c.S1 + 0x0;
                    c.V0 = M.ReadU32(c.S2 + 0x0);
                    c.A0 = M.ReadU32(c.S3 + 0x0);
                    c.A3 = c.S5 + 0x0;
                    // Shown current value is the full 32-bit sum of both words, drawn at x 0x134.
                    c.A0 = c.V0 + c.A0;
                    c.RA = 0x800F7424;
                    MenuDrawInt(c, m);
                    c.V1 = M.ReadU16(c.S3 + 0x0);
                    c.S3 = c.S3 + 0x4;
                    c.A0 = M.ReadU16(c.S2 + 0x0);
                    c.S2 = c.S2 + 0x4;
                    c.V0 = 0x80137938;
                    c.S0 = c.S0 + c.V0;
                    c.A1 = M.ReadU16(c.S0 + 0x0);
                    // The arrow compares only the low 16 bits: (u16 + u16) & 0xFFFF against the
                    // u16 at 0x80137938 + 4*i.
                    c.A0 = c.A0 + c.V1;
                    c.A0 = c.A0 & 0xFFFF;
                    c.RA = 0x800F7450;
                    StatChangeArrow(c, m);
                    c.A0 = c.V0 & 0xFF;
                    c.A1 = c.S6 + 0x34;
                    c.A2 = c.S1 + 0x0;
                    c.A3 = c.S5 + 0x0;
                    c.RA = 0x800F7464;
                    MenuDrawChar(c, m);
                    c.A1 = c.S6 + 0x4C;
                    c.A2 = c.S1 + 0x0;
                    c.A3 = c.S5 + 0x0;
                    c.A0 = M.ReadU32(c.S0 + 0x0);
                    c.S1 = c.S1 + 0xA;
                    c.RA = 0x800F747C;
                    MenuDrawInt(c, m);
                    // Signed compare on the already-incremented counter, so exactly four passes.
                    c.V0 = (uint)((int)c.S4 < 4 ? 1 : 0);
                    c.A1 = c.S6 + 0x0;
                }
                while (c.V0 != 0);
            }
        }
        c.RA = M.ReadU32(c.SP + 0x2C);
        c.S6 = M.ReadU32(c.SP + 0x28);
        c.S5 = M.ReadU32(c.SP + 0x24);
        c.S4 = M.ReadU32(c.SP + 0x20);
        c.S3 = M.ReadU32(c.SP + 0x1C);
        c.S2 = M.ReadU32(c.SP + 0x18);
        c.S1 = M.ReadU32(c.SP + 0x14);
        c.S0 = M.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x30;
    }
#endif

#if false // Left out of the build (see README): needs func_800F53A4, which nothing defines
    /// <summary>
    /// Draws the status screen for menu index A0. The full character block (portrait, name,
    /// resource pairs, experience, status, counters, time) is drawn only for index 1. The
    /// attack/defence block and the four attribute rows are always drawn, placed by whether the
    /// record is index 1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void MenuDrawStats(CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var M = (PSMemory)m;
        // Function: MenuDrawStats
        c.SP = c.SP - 0x38;
        M.WriteU32(c.SP + 0x18, c.S0);
        c.S0 = c.A0 + 0x0;
        c.V0 = c.S0 << 4;
        c.V0 = c.V0 - c.S0;
        c.V0 = c.V0 << 1;
        c.V1 = 0x8013761C;
        M.WriteU32(c.SP + 0x20, c.S2);
        c.S2 = c.V0 + c.V1;
        M.WriteU32(c.SP + 0x30, c.RA);
        M.WriteU32(c.SP + 0x2C, c.S5);
        M.WriteU32(c.SP + 0x28, c.S4);
        M.WriteU32(c.SP + 0x24, c.S3);
        M.WriteU32(c.SP + 0x1C, c.S1);
        c.RA = 0x800F74F4;
        // Called before the index test, so it runs for every index.
        func_800F53A4(c, m);
        c.V0 = 1;
        if (c.S0 == c.V0)
        {
            c.A0 = c.S2 + 0x0;
            c.RA = 0x800F7508;
            MenuDrawAlucardPortrait(c, m);
            c.RA = 0x800F7510;
            // A non-zero result switches the name string from the pointer at 0x800A8258 to the one
            // at 0x800A8300.
            IsAlucart(c, m);
            if (c.V0 == 0)
            {
                c.A1 = 0x80;
                c.A0 = M.ReadU32(0x800A8258);
            }
            else
            {
                c.A1 = 0x80;
                c.A0 = M.ReadU32(0x800A8300);
            }
            c.A2 = 0x28;
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F753C;
            MenuDrawStr(c, m);
            c.A1 = 0x60;
            c.A2 = 0x38;
            c.A0 = M.ReadU32(0x800A8288);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7554;
            MenuDrawStr(c, m);
            c.A1 = 0xA8;
            c.A2 = 0x38;
            c.A0 = M.ReadU32(0x80097BA0);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F756C;
            MenuDrawInt(c, m);
            // Each of these three rows draws two words separated by char 0xF, at x 0xA8, 0xB0 and
            // 0xD0.
            c.A0 = 0xF;
            c.A1 = 0xB0;
            c.A2 = 0x38;
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7580;
            MenuDrawChar(c, m);
            c.A1 = 0xD0;
            c.A2 = 0x38;
            c.A0 = M.ReadU32(0x80097BA4);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7598;
            MenuDrawInt(c, m);
            c.A1 = 0x60;
            c.A2 = 0x44;
            c.A0 = M.ReadU32(0x800A828C);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F75B0;
            MenuDrawStr(c, m);
            c.A1 = 0xA8;
            c.A2 = 0x44;
            c.A0 = M.ReadU32(0x80097BB0);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F75C8;
            MenuDrawInt(c, m);
            c.A0 = 0xF;
            c.A1 = 0xB0;
            c.A2 = 0x44;
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F75DC;
            MenuDrawChar(c, m);
            c.A1 = 0xD0;
            c.A2 = 0x44;
            c.A0 = M.ReadU32(0x80097BB4);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F75F4;
            MenuDrawInt(c, m);
            c.A1 = 0x60;
            c.A2 = 0x50;
            c.A0 = M.ReadU32(0x800A8290);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F760C;
            MenuDrawStr(c, m);
            c.A1 = 0xA8;
            c.A2 = 0x50;
            c.A0 = M.ReadU32(0x80097BA8);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7624;
            MenuDrawInt(c, m);
            c.A0 = 0xF;
            c.A1 = 0xB0;
            c.A2 = 0x50;
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7638;
            MenuDrawChar(c, m);
            c.A1 = 0xD0;
            c.A2 = 0x50;
            c.A0 = M.ReadU32(0x80097BAC);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7650;
            MenuDrawInt(c, m);
            c.A1 = 0x20;
            c.A2 = 0xB0;
            c.A0 = M.ReadU32(0x800A826C);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7668;
            MenuDrawStr(c, m);
            c.A1 = 0x90;
            c.A2 = 0xB0;
            c.A0 = M.ReadU32(0x80097BEC);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7680;
            MenuDrawInt(c, m);
            c.A1 = 0x20;
            c.A2 = 0xBC;
            c.A0 = M.ReadU32(0x800A8270);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7698;
            MenuDrawStr(c, m);
            // When the word at 0x80097BE8 equals 0x63, 0 is drawn and the table is not read.
            // Otherwise the value is the entry at 0x800AC784 + 4*word minus the word at
            // 0x80097BEC. Example: word 5 reads 0x800AC798.
            c.V1 = M.ReadU32(0x80097BE8);
            c.V0 = 0x63;
            if (c.V1 != c.V0)
            {
                c.V0 = c.V1 << 2;
                c.At = (uint)(0x800B0000 + c.V0);
                c.V1 = M.ReadU32(c.At - 0x387C);
                c.V0 = M.ReadU32(0x80097BEC);
                c.A0 = c.V1 - c.V0;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.A0 = 0;
            }
            c.A1 = 0x90;
            c.A2 = 0xBC;
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F76DC;
            MenuDrawInt(c, m);
            c.A1 = 0x20;
            c.A2 = 0xC8;
            c.S0 = 0x800A8274;
            c.A0 = M.ReadU32(c.S0 + 0x0);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F76F8;
            MenuDrawStr(c, m);
            c.A1 = 0x90;
            c.A2 = 0xC8;
            c.A0 = M.ReadU32(0x80097BF0);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7710;
            MenuDrawInt(c, m);
            c.A1 = 0xF8;
            c.A2 = 0x28;
            c.A0 = M.ReadU32(0x800A8278);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7728;
            MenuDrawStr(c, m);
            c.A1 = 0x130;
            c.A2 = 0x28;
            c.A0 = M.ReadU32(0x80097BE8);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7740;
            MenuDrawInt(c, m);
            c.A1 = 0xF8;
            c.A2 = 0x38;
            c.A0 = M.ReadU32(0x800A8294);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7758;
            MenuDrawStr(c, m);
            // Status string index from the bits of 0x80072F2C. Later tests override earlier ones,
            // giving priority IsAlucart (0x2D) > bit 0x80 (0x27) > bit 0x4000 (0x26) > bit 0x8000
            // (0x28) > default 0x25.
            c.V1 = M.ReadU32(0x80072F2C);
            c.V0 = c.V1 & 0x8000;
            if (c.V0 == 0)
            {
                c.S4 = 0x25;
            }
            else
            {
                c.S4 = 0x25;
                c.S4 = 0x28;
            }
            c.V0 = c.V1 & 0x4000;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 0x80;
            }
            else
            {
                c.V0 = c.V1 & 0x80;
                c.S4 = 0x26;
            }
            if (c.V0 != 0)
            {
                c.S4 = 0x27;
            }
            c.RA = 0x800F7798;
            IsAlucart(c, m);
            if (c.V0 == 0)
            {
                c.A1 = 0x104;
            }
            else
            {
                c.A1 = 0x104;
                c.S4 = 0x2D;
            }
            c.A2 = 0x44;
            c.V0 = c.S4 << 2;
            // Pointer read from 0x800A8274 - 0x1C + 4*S4 = 0x800A8258 + 4*S4. Example: 0x25 reads
            // 0x800A82EC.
            c.V0 = c.S0 + c.V0;
            c.A0 = M.ReadU32(c.V0 - 0x1C);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F77BC;
            MenuDrawStr(c, m);
            c.A1 = 0xF0;
            c.A2 = 0x96;
            c.A0 = M.ReadU32(0x800A8280);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F77D4;
            MenuDrawStr(c, m);
            c.A1 = 0x148;
            c.A2 = 0x96;
            c.A0 = M.ReadU32(0x8003C760);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F77EC;
            MenuDrawInt(c, m);
            c.A1 = 0xF0;
            c.A2 = 0xA4;
            c.A0 = M.ReadU32(0x800A8284);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7804;
            MenuDrawStr(c, m);
            c.A1 = 0x148;
            c.A2 = 0xA4;
            c.A0 = M.ReadU32(0x80097BF4);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F781C;
            MenuDrawInt(c, m);
            c.A1 = 0xD0;
            c.A2 = 0xC0;
            c.A0 = M.ReadU32(0x800A827C);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7834;
            MenuDrawStr(c, m);
            c.A1 = 0x108;
            c.A2 = 0xC0;
            c.A0 = M.ReadU32(0x80097C30);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F784C;
            MenuDrawInt(c, m);
            c.A0 = 0x1A;
            c.A1 = 0x110;
            c.A2 = 0xC0;
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7860;
            MenuDrawChar(c, m);
            c.A1 = 0x120;
            c.A2 = 0xC0;
            c.A3 = c.S2 + 0x0;
            c.A0 = M.ReadU32(0x80097C34);
            // Fifth argument of MenuDrawTime goes in the stack slot at SP+0x10. It is rewritten
            // before the second call because the callee may overwrite its argument area.
            c.S0 = 0x2;
            M.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x800F7880;
            MenuDrawTime(c, m);
            c.A0 = 0x1A;
            c.A1 = 0x128;
            c.A2 = 0xC0;
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7894;
            MenuDrawChar(c, m);
            c.A1 = 0x138;
            c.A2 = 0xC0;
            c.A0 = M.ReadU32(0x80097C38);
            c.A3 = c.S2 + 0x0;
            M.WriteU32(c.SP + 0x10, c.S0);
            c.RA = 0x800F78B0;
            MenuDrawTime(c, m);
        }
        // Record index 1 moves this block to x 0xF8, y 0x58. Every other record uses x 0xE8, y
        // 0x50.
        c.V0 = 0x8013763A;
        if (c.S2 != c.V0)
        {
            c.S3 = 0xE8;
            c.S5 = 0x50;
        }
        else
        {
            c.S3 = 0xE8;
            c.S3 = 0xF8;
            c.S5 = 0x58;
        }
        c.A1 = c.S3 + 0x0;
        c.A2 = c.S5 + 0x0;
        c.A3 = c.S2 + 0x0;
        c.A0 = M.ReadU32(0x800A2D68);
        c.V0 = 1;
        // Fifth argument 1 for func_800F66BC, passed at SP+0x10.
        M.WriteU32(c.SP + 0x10, c.V0);
        c.RA = 0x800F78F0;
        func_800F66BC(c, m);
        c.S1 = M.ReadU32(0x8003C9F8);
        // Signed compare, so values below 4, including negatives, draw one char from 0x800A2D70 +
        // value at x+0x2C. Values of 4 or more draw two chars, from 0x800A2D70 + value at x+0x28
        // and 0x800A2D74 + value at x+0x30.
        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A1 = c.S3 + 0x2C;
            c.A1 = c.S3 + 0x28;
            c.A2 = c.S5 + 0x0;
            c.At = (uint)(0x800A0000 + c.S1);
            c.A0 = M.ReadU8(c.At + 0x2D70);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7938;
            MenuDrawChar(c, m);
            c.A1 = c.S3 + 0x30;
            c.A2 = c.S5 + 0x0;
            c.At = (uint)(0x800A0000 + c.S1);
            c.A0 = M.ReadU8(c.At + 0x2D74);
        }
        else
        {
            c.A1 = c.S3 + 0x2C;
            c.At = (uint)(0x800A0000 + c.S1);
            c.A0 = M.ReadU8(c.At + 0x2D70);
            c.A2 = c.S5 + 0x0;
        }
        c.A3 = c.S2 + 0x0;
        c.RA = 0x800F7954;
        MenuDrawChar(c, m);
        c.A1 = c.S3 + 0x4C;
        c.A2 = c.S5 + 0x0;
        c.A0 = M.ReadU32(0x80097C1C);
        c.A3 = c.S2 + 0x0;
        c.RA = 0x800F796C;
        MenuDrawInt(c, m);
        c.S1 = M.ReadU32(0x8003C9FC);
        c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A1 = c.S3 + 0x2C;
            c.A1 = c.S3 + 0x28;
            c.S0 = c.S5 + 0xA;
            c.A2 = c.S0 + 0x0;
            c.At = (uint)(0x800A0000 + c.S1);
            c.A0 = M.ReadU8(c.At + 0x2D70);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F79B8;
            MenuDrawChar(c, m);
            c.A1 = c.S3 + 0x30;
            c.A2 = c.S0 + 0x0;
            c.At = (uint)(0x800A0000 + c.S1);
            c.A0 = M.ReadU8(c.At + 0x2D74);
        }
        else
        {
            c.A1 = c.S3 + 0x2C;
            c.At = (uint)(0x800A0000 + c.S1);
            c.A0 = M.ReadU8(c.At + 0x2D70);
            c.A2 = c.S5 + 0xA;
        }
        c.A3 = c.S2 + 0x0;
        c.RA = 0x800F79D4;
        MenuDrawChar(c, m);
        // S0 keeps x+0x4C so the third value lines up with the first two.
        c.S0 = c.S3 + 0x4C;
        c.A1 = c.S0 + 0x0;
        c.A2 = c.S5 + 0xA;
        c.A0 = M.ReadU32(0x80097C20);
        c.A3 = c.S2 + 0x0;
        c.RA = 0x800F79F0;
        MenuDrawInt(c, m);
        c.A1 = c.S3 + 0x0;
        c.A2 = c.S5 + 0x14;
        c.A3 = c.S2 + 0x0;
        c.A0 = M.ReadU32(0x800A2D6C);
        c.V0 = 1;
        M.WriteU32(c.SP + 0x10, c.V0);
        c.RA = 0x800F7A10;
        func_800F66BC(c, m);
        c.A1 = c.S0 + 0x0;
        c.A2 = c.S5 + 0x1A;
        c.A0 = M.ReadU32(0x80097C24);
        c.A3 = c.S2 + 0x0;
        c.RA = 0x800F7A28;
        MenuDrawInt(c, m);
        // Records other than index 1 also draw the string picked by the word at 0x8003C9B0 (table
        // at 0x800A83AC). They place the attribute rows at x 0xC, y 0x46. Index 1 uses x 0x20, y
        // 0x78.
        c.V0 = 0x8013763A;
        if (c.S2 != c.V0)
        {
            c.A1 = 0x8;
            c.A2 = 0x28;
            c.A3 = c.S2 + 0x0;
            c.V0 = M.ReadU32(0x8003C9B0);
            c.S3 = 0xC;
            c.V0 = c.V0 << 2;
            c.At = (uint)(0x800B0000 + c.V0);
            c.A0 = M.ReadU32(c.At - 0x7C54);
            c.S5 = 0x46;
            c.RA = 0x800F7A70;
            MenuDrawStr(c, m);
        }
        else
        {
            c.A1 = 0x8;
            c.S3 = 0x20;
            c.S5 = 0x78;
        }
        // Four attribute rows, y step 0xC. Each row shows its label (pointer table at 0x800A825C),
        // the word at 0x80097BB8 + 4*i at x+0x2C, and a signed adjustment from 0x80097BC8 + 4*i.
        c.S4 = 0;
        c.S0 = c.S5 + 0x0;
        c.V0 = 0x80097BB8;
        c.S1 = c.V0 + 0x10;
        c.S5 = c.V0 + 0x0;
        do
        {
            // Lets the runtime service pending interrupts on each pass of the drawing loop.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 0x0;
            c.A2 = c.S0 + 0x0;
            c.V0 = c.S4 << 2;
            c.At = (uint)(0x800B0000 + c.V0);
            c.A0 = M.ReadU32(c.At - 0x7DA4);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7AA8;
            MenuDrawStr(c, m);
            c.A1 = c.S3 + 0x2C;
            c.A2 = c.S0 + 0x0;
            c.A0 = M.ReadU32(c.S5 + 0x0);
            c.A3 = c.S2 + 0x0;
            c.RA = 0x800F7ABC;
            MenuDrawInt(c, m);
            c.V0 = M.ReadU32(c.S1 + 0x0);
            // A zero adjustment draws nothing more. A positive one draws char 0xB then the value.
            // A negative one draws char 0xD then the negated value, so the number itself is always
            // non-negative. Both start at x+0x34, with the number at x+0x44.
            if (c.V0 != 0)
            {
                if ((int)c.V0 <= 0)
                {
                    c.A0 = 0xB;
                    c.A0 = 0xD;
                    c.A1 = c.S3 + 0x34;
                    c.A2 = c.S0 + 0x0;
                    c.A3 = c.S2 + 0x0;
                    c.RA = 0x800F7B04;
                    MenuDrawChar(c, m);
                    c.V0 = M.ReadU32(c.S1 + 0x0);
                    c.A0 = (uint)(0x0 - c.V0);
                    c.A1 = c.S3 + 0x44;
                }
                else
                {
                    c.A0 = 0xB;
                    c.A1 = c.S3 + 0x34;
                    c.A2 = c.S0 + 0x0;
                    c.A3 = c.S2 + 0x0;
                    c.RA = 0x800F7AE4;
                    MenuDrawChar(c, m);
                    c.A0 = M.ReadU32(c.S1 + 0x0);
                    c.A1 = c.S3 + 0x44;
                }
                c.A2 = c.S0 + 0x0;
                c.A3 = c.S2 + 0x0;
                c.RA = 0x800F7B20;
                MenuDrawInt(c, m);
            }
            c.S0 = c.S0 + 0xC;
            c.S1 = c.S1 + 0x4;
            c.S4 = c.S4 + 0x1;
            c.V0 = (uint)((int)c.S4 < 4 ? 1 : 0);
            c.S5 = c.S5 + 0x4;
        }
        while (c.V0 != 0);
        // Restores exactly the slots saved in the prologue and releases the 0x38-byte frame.
        c.RA = M.ReadU32(c.SP + 0x30);
        c.S5 = M.ReadU32(c.SP + 0x2C);
        c.S4 = M.ReadU32(c.SP + 0x28);
        c.S3 = M.ReadU32(c.SP + 0x24);
        c.S2 = M.ReadU32(c.SP + 0x20);
        c.S1 = M.ReadU32(c.SP + 0x1C);
        c.S0 = M.ReadU32(c.SP + 0x18);
        c.SP = c.SP + 0x38;
    }
#endif
}
