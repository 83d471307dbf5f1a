/*
 * Runs one update of a stage entity whose guest address arrives in A0, as a step machine on the
 * halfword at entity+44, with a sub-step at +46 and a parameter halfword at +48. Step 0 fills
 * fields from a 12-byte table row picked by the parameter's low nibble, then sets the step to that
 * row index plus one. Steps 1 to 3 each call func_801BF8A8 and BO0_AnimateEntity with the
 * animation pointer stored at +128. Every path that ends the entity goes through
 * DestroyEntity_bo0.
 */
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public unsafe static partial class SoTN_bo0
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)][System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2026", Justification = "Generated functions never enable trimming with this mod")]
        public static void func_801BA880(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // Opens a 32-byte guest stack frame and saves RA and S0–S2 in it. S0 then holds the
            // entity pointer across every call, because callees preserve S registers. The epilogue
            // reloads these four slots before it releases the frame.
            c.SP -= 32;
            a.WriteU32(c.SP + 16, c.S0);
            c.S0 = (uint)(c.A0);
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 24, c.S2);
            a.WriteU32(c.SP + 20, c.S1);
            c.V1 = (uint)(a.ReadU16(c.S0 + 44));
            c.S1 = (uint)(1);
            // Step 1 advances the animation on each call and removes the entity as soon as
            // BO0_AnimateEntity returns 0 in V0.
            if (c.V1 == c.S1)
            {
                c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
                // RA is loaded with a fixed guest return address before each call, so callees see
                // a link value; the caller's own RA survives in the slot at SP+28.
                c.RA = 2149296532u;
                func_801BF8A8(c, m);
                c.A1 = (uint)(c.S0);
                c.A0 = (uint)(a.ReadU32(c.S0 + 128));
                c.V0 = (uint)(4294901760);
                // Stores 0xFFFF0000, which is -65536 as a signed 32-bit value, into the word at
                // +12 on every step-1 call, after func_801BF8A8 and before the animation advances.
                a.WriteU32(c.S0 + 12, c.V0);
                c.RA = 2149296552u;
                BO0_AnimateEntity(c, m);
                if (c.V0 == 0)
                {
                    c.A0 = (uint)(c.S0);
                    c.RA = 2149296756u;
                    DestroyEntity_bo0(c, m);
                }
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
                c.S2 = (uint)(2);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        // Step 0 initializes the entity from the descriptor at 0x80180000+1548,
                        // then overrides fields from the table row.
                        c.A0 = (uint)(0x80180000);
                        c.A0 = (uint)(c.A0 + 1548);
                        c.RA = 2149296360u;
                        BO0_InitializeEntity(c, m);
                        c.A0 = (uint)(a.ReadU16(c.S0 + 48));
                        c.V0 = (uint)(0x80180000);
                        c.V0 = (uint)(c.V0 + 4944);
                        // The row index is the parameter's low four bits, and rows are 12 bytes
                        // (index*3, then *4). Parameter 0x0102 gives index 2 and the row at
                        // 0x80180000+4944+24, and the step written below becomes 3.
                        c.A0 = (uint)(c.A0 & 15);
                        c.V1 = (uint)(c.A0 << 1);
                        c.V1 = (uint)(c.V1 + c.A0);
                        c.V1 = (uint)(c.V1 << 2);
                        c.V1 = (uint)(c.V1 + c.V0);
                        // Row layout as read here: halfword +0 goes to entity+84, +2 goes to +90,
                        // and +4 plus 550 goes to +22. Byte +6 goes to +24, and word +8 goes to
                        // +128, the pointer later passed to BO0_AnimateEntity.
                        c.V0 = (uint)(a.ReadU16(c.V1 + 4));
                        c.V0 = (uint)(c.V0 + 550);
                        a.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = (uint)(a.ReadU8(c.V1 + 6));
                        a.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = (uint)(a.ReadU16(c.V1));
                        a.WriteU16(c.S0 + 84, (ushort)c.V0);
                        c.V0 = (uint)(a.ReadU16(c.V1 + 2));
                        a.WriteU16(c.S0 + 90, (ushort)c.V0);
                        c.V0 = (uint)(a.ReadU32(c.V1 + 8));
                        c.V1 = (uint)(a.ReadU16(c.S0 + 48));
                        c.A0 = (uint)(c.A0 + 1);
                        // The step becomes index + 1, so rows 0, 1 and 2 lead to steps 1, 2 and 3.
                        // A larger index gives a step that no branch handles, and later calls then
                        // only push and pop the frame.
                        a.WriteU16(c.S0 + 44, (ushort)c.A0);
                        a.WriteU32(c.S0 + 128, c.V0);
                        // When the parameter's high byte is nonzero, it replaces the halfword at
                        // +36; 0x0300 writes 3.
                        c.V0 = (uint)(c.V1 & 65280);
                        c.V0 = (uint)(c.V0 >> 8);
                        if (c.V0 != 0)
                            a.WriteU16(c.S0 + 36, (ushort)c.V0);
                        c.V0 = (uint)(a.ReadU16(c.S0 + 48));
                        c.V0 = (uint)(c.V0 & 240);
                        // Any set bit in parameter bits 4–7 overrides the table values with 33183
                        // at +22, 16 at +24 and 1 at +20.
                        if (c.V0 != 0)
                        {
                            c.V0 = (uint)(33183);
                            a.WriteU16(c.S0 + 22, (ushort)c.V0);
                            c.V0 = (uint)(16);
                            a.WriteU8(c.S0 + 24, (byte)c.V0);
                            c.V0 = (uint)(1);
                            a.WriteU16(c.S0 + 20, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = (uint)(33183);
                        }
                    }
                }
                else if (c.V1 == c.S2)
                {
                    c.V0 = (uint)(3);
                    c.RA = 2149296576u;
                    func_801BF8A8(c, m);
                    c.V1 = (uint)(a.ReadU16(c.S0 + 46));
                    c.V0 = (uint)(4294901760);
                    a.WriteU32(c.S0 + 12, c.V0);
                    // Sub-step 0 waits until the animation returns 0. It then sets the halfwords
                    // at +26 and +28 to 256 and the byte at +108 to 128, ORs 11 into the byte at
                    // +25, and moves to sub-step 1.
                    if (c.V1 == 0)
                    {
                        c.A0 = (uint)(a.ReadU32(c.S0 + 128));
                        c.A1 = (uint)(c.S0);
                        c.RA = 2149296620u;
                        BO0_AnimateEntity(c, m);
                        if (c.V0 == 0)
                        {
                            c.V0 = (uint)(256);
                            c.V1 = (uint)(a.ReadU16(c.S0 + 46));
                            a.WriteU16(c.S0 + 28, (ushort)c.V0);
                            a.WriteU16(c.S0 + 26, (ushort)c.V0);
                            c.V0 = (uint)(128);
                            a.WriteU8(c.S0 + 108, (byte)c.V0);
                            c.V0 = (uint)(a.ReadU8(c.S0 + 25));
                            c.V1 = (uint)(c.V1 + 1);
                            c.V0 = (uint)(c.V0 | 11);
                            a.WriteU8(c.S0 + 25, (byte)c.V0);
                            a.WriteU16(c.S0 + 46, (ushort)c.V1);
                        }
                        else
                        {
                            c.V0 = (uint)(256);
                        }
                    }
                    else if (c.V1 == c.S1)
                    {
                        // Sub-step 1 lowers the byte at +108 by 16 (adding 240 wraps modulo 256)
                        // and grows +28 by 4, copying it to +26. From 128 the byte reaches 0 after
                        // 8 calls, with +28 at 288, and the entity is destroyed on that call.
                        c.V0 = (uint)(a.ReadU8(c.S0 + 108));
                        c.V0 = (uint)(c.V0 + 240);
                        a.WriteU8(c.S0 + 108, (byte)c.V0);
                        c.V0 = (uint)(a.ReadU16(c.S0 + 28));
                        c.V1 = (uint)(a.ReadU8(c.S0 + 108));
                        c.V0 = (uint)(c.V0 + 4);
                        a.WriteU16(c.S0 + 28, (ushort)c.V0);
                        a.WriteU16(c.S0 + 26, (ushort)c.V0);
                        // V1 was read back after the store, so this test sees the value after the
                        // subtraction.
                        if (c.V1 == 0)
                        {
                            c.A0 = (uint)(c.S0);
                            c.RA = 2149296756u;
                            DestroyEntity_bo0(c, m);
                        }
                    }
                }
                else
                {
                    c.V0 = (uint)(3);
                    // Step 3 destroys the entity once BO0_AnimateEntity returns 0; on other calls
                    // it steps the sub-state in +46.
                    if (c.V1 == c.V0)
                    {
                        c.RA = 2149296728u;
                        func_801BF8A8(c, m);
                        c.A0 = (uint)(a.ReadU32(c.S0 + 128));
                        c.A1 = (uint)(c.S0);
                        c.RA = 2149296740u;
                        BO0_AnimateEntity(c, m);
                        if (c.V0 == 0)
                        {
                            c.A0 = (uint)(c.S0);
                            c.RA = 2149296756u;
                            DestroyEntity_bo0(c, m);
                        }
                        else
                        {
                            c.V1 = (uint)(a.ReadU16(c.S0 + 46));
                            // Sub-step 1 waits until the halfword at +80 equals 5, then advances
                            // to sub-step 2.
                            if (c.V1 == c.S1)
                            {
                                c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
                                c.V1 = (uint)(a.ReadU16(c.S0 + 80));
                                c.V0 = (uint)(5);
                                if (c.V1 == c.V0)
                                {
                                    c.V0 = (uint)(a.ReadU16(c.S0 + 46));
                                    c.V0 = (uint)(c.V0 + 1);
                                    a.WriteU16(c.S0 + 46, (ushort)c.V0);
                                }
                            }
                            else
                            {
                                c.V0 = (uint)(((int)c.V1 < (int)2) ? 1 : 0);
                                if (c.V0 != 0)
                                {
                                    c.V0 = (uint)(8);
                                    // Sub-step 0 sets the byte at +25 to 8 (a plain store, unlike
                                    // the OR in step 2) and the byte at +108 to 128, then moves to
                                    // sub-step 1.
                                    if (c.V1 == 0)
                                    {
                                        a.WriteU8(c.S0 + 25, (byte)c.V0);
                                        c.V0 = (uint)(a.ReadU16(c.S0 + 46));
                                        c.V1 = (uint)(128);
                                        a.WriteU8(c.S0 + 108, (byte)c.V1);
                                        c.V0 = (uint)(c.V0 + 1);
                                        a.WriteU16(c.S0 + 46, (ushort)c.V0);
                                    }
                                }
                                else if (c.V1 == c.S2)
                                {
                                    // Sub-step 2 lowers +108 by 4 per call (252 acts as -4 modulo
                                    // 256), so 128 reaches 0 after 32 calls. Here that value does
                                    // not end the entity; only the animation test above does.
                                    c.V0 = (uint)(a.ReadU8(c.S0 + 108));
                                    c.V0 = (uint)(c.V0 + 252);
                                    a.WriteU8(c.S0 + 108, (byte)c.V0);
                                }
                            }
                        }
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = (uint)(c.SP + 32);
        }

    }
}
