using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

#pragma warning disable CS8981, IDE0040, IDE0060

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
#if false // Left out of the build (see README): needs BO6_GetAguneaLightningAngle, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityAguneaLightning(CpuContext c, IMemory m)
        {
            // Stack frame of 80 bytes. Every callee-saved register and RA is stored here and
            // restored at the end, because the branches below overwrite S0–S7 and FP freely.
            PSMemory a = (PSMemory)(object)m;
            c.SP = c.SP - 80;
            a.WriteU32(c.SP + 60, c.S5);
            c.S5 = c.A0;
            a.WriteU32(c.SP + 76, c.RA);
            a.WriteU32(c.SP + 72, c.FP);
            a.WriteU32(c.SP + 68, c.S7);
            a.WriteU32(c.SP + 64, c.S6);
            a.WriteU32(c.SP + 56, c.S4);
            a.WriteU32(c.SP + 52, c.S3);
            a.WriteU32(c.SP + 48, c.S2);
            a.WriteU32(c.SP + 44, c.S1);
            a.WriteU32(c.SP + 40, c.S0);
            // The u16 at entity+44 is the step counter. Each branch that finishes its work adds 1,
            // so the next call takes the next jump-table entry.
            c.V1 = a.ReadU16(c.S5 + 44);
            // Steps of 7 or more skip all work and only unwind the frame.
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149187584;
                c.At = c.At + c.V0;
                // Jump-table entry for this step. It is compared against the known branch
                // addresses below; any other target goes to the dispatcher.
                c.V0 = a.ReadU32(c.At + 0x6FC8);
                uint cr4 = c.V0;
                bool destroy = false;
                if (cr4 == 2149361204u)
                {
                    c.A0 = 4;
                    c.V0 = 2147745792;
                    c.V0 = a.ReadU32(c.V0 - 14408);
                    c.A1 = 15;
                    c.RA = 2149361228u;
                    // Calls through a function pointer held in memory, with A0 = 4 and A1 = 15.
                    // Every loop below walks exactly 15 records, matching the 15 passed here.
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    // The result is taken as a signed 16-bit index. -1 means nothing was reserved,
                    // so the entity is destroyed.
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = uint.MaxValue;
                    if (c.V0 == c.V1)
                    {
                        // -1 is still stored at +100 before destroying.
                        a.WriteU32(c.S5 + 100, c.V0);
                        destroy = true;
                    }
                    else
                    {
                        a.WriteU32(c.S5 + 100, c.V0);
                        c.S2 = 0;
                        c.S4 = 208;
                        c.S3 = 224;
                        c.S0 = 128;
                        c.V1 = a.ReadU32(c.S5 + 100);
                        c.V0 = 411041792;
                        a.WriteU32(c.S5 + 52, c.V0);
                        // Record address = index * 52 + base (3v, 12v, 13v, 52v). For example,
                        // index 2 gives base + 104. Every branch recomputes it this way from +100.
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.S1 = c.V0 + c.V1;
                        c.V0 = 26;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            a.WriteU16(c.S1 + 26, (ushort)c.V0);
                            c.V0 = 404;
                            a.WriteU16(c.S1 + 14, (ushort)c.V0);
                            c.RA = 2149361328u;
                            SoTN_main.rand(c, m);
                            c.V1 = 1717960704;
                            c.V1 = c.V1 | 26215;
                            long lr64 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)lr64;
                            c.HI = (uint)(lr64 >> 32);
                            c.V1 = (uint)((int)c.V0 >> 31);
                            c.A0 = c.HI;
                            c.A0 = (uint)((int)c.A0 >> 1);
                            c.A0 = c.A0 - c.V1;
                            c.V1 = c.A0 << 2;
                            c.V1 = c.V1 + c.A0;
                            c.V0 = c.V0 - c.V1;
                            // (rand % 5) * 16 gives 0–64. For example, rand 37 gives remainder 2,
                            // so 32. Then 32 - 112 stores byte 176 and 32 - 80 stores byte 208,
                            // because the byte writes wrap.
                            c.V0 = c.V0 << 4;
                            c.V1 = c.V0 - 112;
                            c.V0 = c.V0 - 80;
                            a.WriteU8(c.S1 + 36, (byte)c.V1);
                            a.WriteU8(c.S1 + 12, (byte)c.V1);
                            a.WriteU8(c.S1 + 48, (byte)c.V0);
                            a.WriteU8(c.S1 + 24, (byte)c.V0);
                            c.RA = 2149361400u;
                            SoTN_main.rand(c, m);
                            // The low bit of a second rand picks which vertex pair gets 208 and
                            // which gets 224.
                            c.V0 = c.V0 & 1u;
                            if (c.V0 != 0u)
                            {
                                a.WriteU8(c.S1 + 25, (byte)c.S4);
                                a.WriteU8(c.S1 + 13, (byte)c.S4);
                                a.WriteU8(c.S1 + 49, (byte)c.S3);
                                a.WriteU8(c.S1 + 37, (byte)c.S3);
                            }
                            else
                            {
                                a.WriteU8(c.S1 + 25, (byte)c.S3);
                                a.WriteU8(c.S1 + 13, (byte)c.S3);
                                a.WriteU8(c.S1 + 49, (byte)c.S4);
                                a.WriteU8(c.S1 + 37, (byte)c.S4);
                            }
                            c.S2 = c.S2 + 1u;
                            c.V0 = 193;
                            a.WriteU16(c.S1 + 38, (ushort)c.V0);
                            c.V0 = 14;
                            a.WriteU16(c.S1 + 50, (ushort)c.V0);
                            // The loop test is computed before moving to the next record. After
                            // the 15th record the loop exits.
                            c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
                            // Twelve colour bytes, three per vertex at +4, +16, +28 and +40, all
                            // start at 128.
                            a.WriteU8(c.S1 + 42, (byte)c.S0);
                            a.WriteU8(c.S1 + 41, (byte)c.S0);
                            a.WriteU8(c.S1 + 40, (byte)c.S0);
                            a.WriteU8(c.S1 + 30, (byte)c.S0);
                            a.WriteU8(c.S1 + 29, (byte)c.S0);
                            a.WriteU8(c.S1 + 28, (byte)c.S0);
                            a.WriteU8(c.S1 + 18, (byte)c.S0);
                            a.WriteU8(c.S1 + 17, (byte)c.S0);
                            a.WriteU8(c.S1 + 16, (byte)c.S0);
                            a.WriteU8(c.S1 + 6, (byte)c.S0);
                            a.WriteU8(c.S1 + 5, (byte)c.S0);
                            a.WriteU8(c.S1 + 4, (byte)c.S0);
                            // Offset 0 of each record holds the address of the next record. The
                            // walk depends on that chain being at least 15 long.
                            c.S1 = a.ReadU32(c.S1);
                            if (c.V0 == 0u)
                                break;
                            c.V0 = 26;
                        }
                        c.V0 = 26;
                        c.V1 = a.ReadU32(c.S5 + 100);
                        c.S0 = a.ReadU16(c.S5 + 48);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936;
                        c.V1 = c.V1 + 28652;
                        c.S1 = c.V0 + c.V1;
                        // High byte of entity+48 times 512. For example, 0x0300 gives 1536.
                        c.S0 = c.S0 >> 8;
                        c.S0 = c.S0 << 9;
                        c.RA = 2149361584u;
                        SoTN_main.rand(c, m);
                        c.V1 = c.V0;
                        // For a negative rand, adding 511 makes the shift round toward zero. V0
                        // then becomes rand % 512 with rand's sign.
                        if ((int)c.V1 >= 0)
                        {
                            c.S0 = c.S0 - 256;
                        }
                        else
                        {
                            c.S0 = c.S0 - 256;
                            c.V0 = c.V1 + 511;
                        }
                        c.V0 = (uint)((int)c.V0 >> 9);
                        c.V0 = c.V0 << 9;
                        c.V0 = c.V1 - c.V0;
                        // Base angle = high byte * 512 - 256 + (rand % 512). With 0x0300 and a
                        // non-negative rand this is 1280–1791.
                        c.S0 = c.S0 + c.V0;
                        a.WriteU16(c.SP + 32, (ushort)c.S0);
                        c.RA = 2149361624u;
                        SoTN_main.rand(c, m);
                        // One seed is drawn once per spawn and kept in FP.
                        c.FP = c.V0;
                        c.S2 = 0;
                        while (true)
                        {
                            Interrupts.Poll(c, m);
                            c.A0 = c.FP;
                            c.RA = 2149361640u;
                            // Reseeding with the same seed on every pass makes each record start
                            // from the same random sequence.
                            SoTN_main.srand(c, m);
                            // The 8-byte block at SP+16 is filled with entity+2 and entity+6 at
                            // +18 and +22. The halves at SP+16 and SP+20 are read back after the
                            // helper as the quad's base point.
                            c.A0 = c.SP + 16;
                            c.S6 = 8;
                            c.A2 = c.S2 << 16;
                            c.A2 = (uint)((int)c.A2 >> 16);
                            c.A3 = c.SP + 24;
                            c.T4 = a.ReadU16(c.SP + 32);
                            c.V0 = a.ReadU16(c.S5 + 2);
                            c.A1 = c.T4 << 16;
                            a.WriteU16(c.SP + 18, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S5 + 6);
                            c.A1 = (uint)((int)c.A1 >> 16);
                            a.WriteU16(c.SP + 22, (ushort)c.V0);
                            c.RA = 2149361692u;
                            // Inputs are the base angle (signed 16-bit), the record index, and
                            // SP+24. V0 returns the angle for this record.
                            BO6_GetAguneaLightningAngle(c, m);
                            c.S3 = a.ReadU16(c.SP + 16);
                            c.S7 = a.ReadU16(c.SP + 20);
                            // Base half-width is 8, except the first record, which uses 2.
                            if (c.S2 != 0u)
                            {
                                c.S0 = c.V0;
                            }
                            else
                            {
                                c.S0 = c.V0;
                                c.S6 = 2;
                            }
                            // Far-end half-width is 8 for records 0–6 and 2 from record 7 on.
                            c.V0 = (uint)((int)c.S2 < 7 ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                c.S4 = 2;
                            }
                            else
                            {
                                c.S4 = 2;
                                c.S4 = 8;
                            }
                            c.S0 = c.S0 << 16;
                            c.S0 = (uint)((int)c.S0 >> 16);
                            c.A0 = c.S0;
                            c.RA = 2149361744u;
                            // rcos and rsin return 12-bit fixed point, so every product below is
                            // shifted right by 12.
                            SoTN_main.rcos(c, m);
                            c.A0 = c.S0;
                            c.S0 = c.V0;
                            c.RA = 2149361756u;
                            SoTN_main.rsin(c, m);
                            c.T2 = c.S6;
                            c.V1 = 0u - c.T2;
                            // Quad corners are built from base point (S3, S7), direction (cos,
                            // sin), length L read from SP+24, base half-width w = S6 and far
                            // half-width f = S4. Example: angle 0, L = 32, w = f = 8 gives (x,
                            // y-8), (x+32, y-8), (x, y+8), (x+32, y+8).
                            long lr65 = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)lr65;
                            c.HI = (uint)(lr65 >> 32);
                            c.A1 = c.LO;
                            long lr66 = (long)(int)c.S0 * (long)(int)c.V1;
                            c.LO = (uint)lr66;
                            c.HI = (uint)(lr66 >> 32);
                            c.T1 = c.LO;
                            c.A2 = (uint)(short)a.ReadU16(c.SP + 24);
                            long lr67 = (long)(int)c.S0 * (long)(int)c.A2;
                            c.LO = (uint)lr67;
                            c.HI = (uint)(lr67 >> 32);
                            c.T0 = c.LO;
                            c.T3 = c.S4;
                            c.A0 = 0u - c.T3;
                            long lr68 = (long)(int)c.V0 * (long)(int)c.A0;
                            c.LO = (uint)lr68;
                            c.HI = (uint)(lr68 >> 32);
                            c.V1 = c.LO;
                            long lr69 = (long)(int)c.V0 * (long)(int)c.A2;
                            c.LO = (uint)lr69;
                            c.HI = (uint)(lr69 >> 32);
                            c.A3 = c.LO;
                            long lr70 = (long)(int)c.S0 * (long)(int)c.A0;
                            c.LO = (uint)lr70;
                            c.HI = (uint)(lr70 >> 32);
                            c.A0 = c.LO;
                            long lr71 = (long)(int)c.V0 * (long)(int)c.T2;
                            c.LO = (uint)lr71;
                            c.HI = (uint)(lr71 >> 32);
                            c.A2 = c.LO;
                            long lr72 = (long)(int)c.S0 * (long)(int)c.T2;
                            c.LO = (uint)lr72;
                            c.HI = (uint)(lr72 >> 32);
                            // S2 is advanced in the middle of the maths. The exit test at the loop
                            // end uses the new value.
                            c.S2 = c.S2 + 1u;
                            c.T2 = c.LO;
                            c.A1 = 0u - c.A1;
                            c.A1 = (uint)((int)c.A1 >> 12);
                            long lr73 = (long)(int)c.V0 * (long)(int)c.T3;
                            c.LO = (uint)lr73;
                            c.HI = (uint)(lr73 >> 32);
                            c.A1 = c.S3 + c.A1;
                            // Corner 0 = base + w across the angle.
                            a.WriteU16(c.S1 + 8, (ushort)c.A1);
                            c.T1 = (uint)((int)c.T1 >> 12);
                            c.T1 = c.S7 + c.T1;
                            a.WriteU16(c.S1 + 10, (ushort)c.T1);
                            c.V1 = c.T0 - c.V1;
                            c.V1 = (uint)((int)c.V1 >> 12);
                            c.V1 = c.S3 + c.V1;
                            // Corner 1 = far end + f across the angle.
                            a.WriteU16(c.S1 + 20, (ushort)c.V1);
                            c.A0 = c.A3 + c.A0;
                            c.A0 = (uint)((int)c.A0 >> 12);
                            c.V0 = c.LO;
                            c.A0 = c.S7 + c.A0;
                            a.WriteU16(c.S1 + 22, (ushort)c.A0);
                            long lr74 = (long)(int)c.S0 * (long)(int)c.T3;
                            c.LO = (uint)lr74;
                            c.HI = (uint)(lr74 >> 32);
                            c.A2 = 0u - c.A2;
                            c.A2 = (uint)((int)c.A2 >> 12);
                            c.A2 = c.S3 + c.A2;
                            // Corner 2 = base - w across the angle.
                            a.WriteU16(c.S1 + 32, (ushort)c.A2);
                            c.T2 = (uint)((int)c.T2 >> 12);
                            c.T2 = c.S7 + c.T2;
                            a.WriteU16(c.S1 + 34, (ushort)c.T2);
                            c.T0 = c.T0 - c.V0;
                            c.T0 = (uint)((int)c.T0 >> 12);
                            c.T0 = c.S3 + c.T0;
                            // Corner 3 = far end - f across the angle.
                            a.WriteU16(c.S1 + 44, (ushort)c.T0);
                            c.V0 = c.LO;
                            c.A3 = c.A3 + c.V0;
                            c.A3 = (uint)((int)c.A3 >> 12);
                            c.A3 = c.S7 + c.A3;
                            c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
                            a.WriteU16(c.S1 + 46, (ushort)c.A3);
                            c.S1 = a.ReadU32(c.S1);
                            if (c.V0 == 0u)
                                break;
                            c.V1 = 1;
                        }
                        c.V1 = 1;
                        c.V0 = a.ReadU16(c.S5 + 44);
                        // +126 is set to 1 when the shapes are ready.
                        a.WriteU16(c.S5 + 126, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S5 + 44, (ushort)c.V0);
                    }
                }
                else if (cr4 == 2149362052u || cr4 == 2149362140u)
                {
                    // Only this entry target clears the flag and advances the step. From then on
                    // both targets share the counter at +124.
                    if (cr4 == 2149362052u)
                    {
                        c.V0 = a.ReadU32(c.S5 + 100);
                        c.S2 = 0;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 2148007936;
                        c.V0 = c.V0 + 28652;
                        c.S1 = c.V1 + c.V0;
                        do
                        {
                            Interrupts.Poll(c, m);
                            c.V0 = a.ReadU16(c.S1 + 50);
                            c.S2 = c.S2 + 1u;
                            // 65527 clears bit 3 (value 8) of +50 on every record. For example, 14
                            // becomes 6.
                            c.V0 = c.V0 & 65527u;
                            a.WriteU16(c.S1 + 50, (ushort)c.V0);
                            c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
                            c.S1 = a.ReadU32(c.S1);
                        }
                        while (c.V0 != 0u);
                        c.V0 = a.ReadU16(c.S5 + 44);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S5 + 44, (ushort)c.V0);
                    }
                    c.V0 = a.ReadU16(c.S5 + 124);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S5 + 124, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // Nothing else happens until +124 reaches 5, so this step holds for 5 calls.
                    c.V0 = (uint)((int)c.V0 < 5 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        c.S2 = 0;
                    }
                    else
                    {
                        c.S2 = 0;
                        c.A1 = 351;
                        c.V0 = a.ReadU32(c.S5 + 100);
                        c.A0 = 255;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 2;
                        c.V0 = 2148007936;
                        c.V0 = c.V0 + 28652;
                        c.S1 = c.V1 + c.V0;
                        do
                        {
                            Interrupts.Poll(c, m);
                            // The second byte of each vertex pair is read before the rewrite. Then
                            // 16 is subtracted; values below 16 wrap when stored.
                            c.V0 = a.ReadU8(c.S1 + 13);
                            c.V1 = a.ReadU8(c.S1 + 37);
                            c.S2 = c.S2 + 1u;
                            // Value 351 at +14, with full 255 colour, marks the start of the
                            // flicker.
                            a.WriteU16(c.S1 + 14, (ushort)c.A1);
                            a.WriteU8(c.S1 + 42, (byte)c.A0);
                            a.WriteU8(c.S1 + 41, (byte)c.A0);
                            a.WriteU8(c.S1 + 40, (byte)c.A0);
                            a.WriteU8(c.S1 + 30, (byte)c.A0);
                            a.WriteU8(c.S1 + 29, (byte)c.A0);
                            a.WriteU8(c.S1 + 28, (byte)c.A0);
                            a.WriteU8(c.S1 + 18, (byte)c.A0);
                            a.WriteU8(c.S1 + 17, (byte)c.A0);
                            a.WriteU8(c.S1 + 16, (byte)c.A0);
                            a.WriteU8(c.S1 + 6, (byte)c.A0);
                            a.WriteU8(c.S1 + 5, (byte)c.A0);
                            a.WriteU8(c.S1 + 4, (byte)c.A0);
                            c.V0 = c.V0 - 16u;
                            c.V1 = c.V1 - 16u;
                            a.WriteU8(c.S1 + 25, (byte)c.V0);
                            a.WriteU8(c.S1 + 13, (byte)c.V0);
                            c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
                            a.WriteU8(c.S1 + 49, (byte)c.V1);
                            a.WriteU8(c.S1 + 37, (byte)c.V1);
                            c.S1 = a.ReadU32(c.S1);
                        }
                        while (c.V0 != 0u);
                        c.V0 = a.ReadU16(c.S5 + 44);
                        // +124 is reset so the fade below counts from 0.
                        a.WriteU16(c.S5 + 124, (ushort)0);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S5 + 44, (ushort)c.V0);
                    }
                }
                else if (cr4 == 2149362336u)
                {
                    c.S2 = 0;
                    c.V0 = a.ReadU32(c.S5 + 100);
                    c.A0 = 404;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936;
                    c.V0 = c.V0 + 28652;
                    c.S1 = c.V1 + c.V0;
                    // S2 starts at 1 and the exit is tested after the write, so exactly 15 records
                    // get +14 set.
                    c.S2 = c.S2 + 1u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
                        // Sets 404 here; the next step sets 351, so +14 alternates across calls.
                        a.WriteU16(c.S1 + 14, (ushort)c.A0);
                        c.S1 = a.ReadU32(c.S1);
                        if (c.V0 == 0u)
                            break;
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                    c.V0 = a.ReadU16(c.S5 + 44);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S5 + 44, (ushort)c.V0);
                }
                else if (cr4 == 2149362412u)
                {
                    c.S2 = 0;
                    c.V0 = a.ReadU32(c.S5 + 100);
                    c.A0 = 351;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936;
                    c.V0 = c.V0 + 28652;
                    c.S1 = c.V1 + c.V0;
                    c.S2 = c.S2 + 1u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
                        a.WriteU16(c.S1 + 14, (ushort)c.A0);
                        c.S1 = a.ReadU32(c.S1);
                        if (c.V0 == 0u)
                            break;
                        c.S2 = c.S2 + 1u;
                    }
                    c.S2 = c.S2 + 1u;
                    c.V0 = a.ReadU16(c.S5 + 44);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S5 + 44, (ushort)c.V0);
                }
                else if (cr4 == 2149362500u)
                {
                    c.S2 = 0;
                    c.V0 = a.ReadU32(c.S5 + 100);
                    c.A0 = 96;
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 2148007936;
                    c.V0 = c.V0 + 28652;
                    c.S1 = c.V1 + c.V0;
                    do
                    {
                        Interrupts.Poll(c, m);
                        // Brightness = 96 - 4 * counter. It runs from 96 at counter 0 to 36 at
                        // counter 15.
                        c.V0 = (uint)(short)a.ReadU16(c.S5 + 124);
                        c.S2 = c.S2 + 1u;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.A0 - c.V0;
                        a.WriteU8(c.S1 + 42, (byte)c.V0);
                        a.WriteU8(c.S1 + 41, (byte)c.V0);
                        a.WriteU8(c.S1 + 40, (byte)c.V0);
                        a.WriteU8(c.S1 + 30, (byte)c.V0);
                        a.WriteU8(c.S1 + 29, (byte)c.V0);
                        a.WriteU8(c.S1 + 28, (byte)c.V0);
                        a.WriteU8(c.S1 + 18, (byte)c.V0);
                        a.WriteU8(c.S1 + 17, (byte)c.V0);
                        a.WriteU8(c.S1 + 16, (byte)c.V0);
                        a.WriteU8(c.S1 + 6, (byte)c.V0);
                        a.WriteU8(c.S1 + 5, (byte)c.V0);
                        a.WriteU8(c.S1 + 4, (byte)c.V0);
                        c.V0 = (uint)((int)c.S2 < 15 ? 1 : 0);
                        c.S1 = a.ReadU32(c.S1);
                    }
                    while (c.V0 != 0u);
                    c.V0 = a.ReadU16(c.S5 + 124);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S5 + 124, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // After 16 fade calls the counter reaches 16 and the entity is destroyed. The
                    // step is not advanced here, so this branch repeats until then.
                    c.V0 = (uint)((int)c.V0 < 16 ? 1 : 0);
                    if (c.V0 == 0u)
                        destroy = true;
                }
                else
                {
                    // Any table target not matched above is dispatched directly, and this routine
                    // returns at once.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                }
                if (destroy)
                {
                    // DestroyEntity_bo6 gets the entity address saved in S5 at entry.
                    c.A0 = c.S5;
                    c.RA = 2149362668u;
                    DestroyEntity_bo6(c, m);
                }
            }
            c.RA = a.ReadU32(c.SP + 76);
            c.FP = a.ReadU32(c.SP + 72);
            c.S7 = a.ReadU32(c.SP + 68);
            c.S6 = a.ReadU32(c.SP + 64);
            c.S5 = a.ReadU32(c.SP + 60);
            c.S4 = a.ReadU32(c.SP + 56);
            c.S3 = a.ReadU32(c.SP + 52);
            c.S2 = a.ReadU32(c.SP + 48);
            c.S1 = a.ReadU32(c.SP + 44);
            c.S0 = a.ReadU32(c.SP + 40);
            c.SP = c.SP + 80;
        }
#endif
    }
}
