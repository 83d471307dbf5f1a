using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_ric
    {
        /// <summary>
        /// Per-frame handler for the cross; A0 is its entity. The step at 0x2C works as follows: 0
        /// obtains a primitive, 1 grows it vertically, 2 widens it, 3 waits, and 4 spreads it
        /// across 0..255, then destroys it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntitySubwpnCrashCross(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // S1 and S2 carry the clamped span across the calls below. They are saved with S0 and
            // RA and restored at L_Return.
            c.SP -= 0x20u;
            ps.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            c.V0 = 120u;
            c.A1 = 3u;
            ps.WriteU32(c.SP + 0x1Cu, c.RA);
            ps.WriteU32(c.SP + 0x18u, c.S2);
            ps.WriteU32(c.SP + 0x14u, c.S1);
            // y at 0x6 is overwritten with 120 on every call, so earlier contents never reach the
            // drawing.
            ps.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
            c.V0 = 0x80070000u;
            // x at 0x2 is copied from the global halfword at 0x800733DA before the state step. The
            // step logic and the drawing therefore use this call's value.
            c.V0 = ps.ReadU16(c.V0 + 0x33DAu);
            c.V1 = ps.ReadU16(c.S0 + 0x2Cu);
            ps.WriteU16(c.S0 + 0x2u, (ushort)c.V0);
            // Steps 0–4 go through the table at 0x80156AD4, 4 bytes per step. Step 5 and above go
            // straight to the per-frame update.
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.V0 = c.V1 << 2;
                c.At = 0x80150000u;
                c.At += c.V0;
                c.V0 = ps.ReadU32(c.At + 0x6AD4u);
                switch (c.V0) {
                    case 0x80169088u:
                        goto L_80169088;
                    case 0x80169118u:
                        goto L_80169118;
                    case 0x80169168u:
                        goto L_80169168;
                    case 0x801691B8u:
                        goto L_801691B8;
                    case 0x80169248u:
                        goto L_80169248;
                }
                Dispatcher.Call(c, m, c.V0);
                return;

                L_80169088:
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3848u);
                c.A1 = 1u;
                c.RA = 0x801690A0u;
                Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the call result are kept, sign-extended.
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFFu;
                // The low 16 bits of the result equal -1 when the call through 0x8003C7B8 fails.
                // The entity is then destroyed now, and L_SetPrim, which indexes with 0x64, is
                // never reached.
                if (c.V0 == c.V1)
                {
                    ps.WriteU32(c.S0 + 0x64u, c.V0);
                    goto L_Destroy;
                }
                ps.WriteU32(c.S0 + 0x64u, c.V0);
                c.A0 = c.S0;
                c.V0 = 0x04820000u;
                ps.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 1u;
                ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                c.V0 = 194u;
                ps.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                c.V0 = 12u;
                ps.WriteU16(c.S0 + 0xB0u, (ushort)c.V0);
                c.RA = 0x801690DCu;
                RicSetSubweaponParams(c, m);
                c.A0 = 0x80150000u;
                c.A0 += 0x5E3Cu;
                c.A1 = 0x80150000u;
                c.A1 += 0x5DDCu;
                c.RA = 0x801690F4u;
                SoTN_main.LoadImage(c, m);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                c.A0 = 1759u;
                c.RA = 0x80169108u;
                Dispatcher.Call(c, m, c.V0);
                // V0 is reloaded because the previous call's return value replaced the pointer.
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                c.A0 = 1590u;
                goto L_CallApi;

                L_80169118:
                c.V0 = ps.ReadU16(c.S0 + 0x7Eu);
                c.A0 = c.A1 << 1;
                c.V0 = c.A1 + c.V0;
                // Each call moves the top up 3 and, since 0x82 grows by 6, the bottom down 3. The
                // rectangle grows evenly about y until the low byte of 0x7E reaches 112.
                ps.WriteU16(c.S0 + 0x7Eu, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.S0 + 0x82u);
                c.V1 = ps.ReadU8(c.S0 + 0x7Eu);
                c.V0 += c.A0;
                c.V1 = c.V1 < 112u ? 1u : 0u;
                if (c.V1 != 0u)
                {
                    ps.WriteU8(c.S0 + 0x82u, (byte)c.V0);
                    goto L_Update;
                }
                ps.WriteU8(c.S0 + 0x82u, (byte)c.V0);
                c.A0 = c.S0;
                c.A1 = 14u;
                c.A2 = 0u;
                c.RA = 0x80169150u;
                // These two spawns run once, on the call where vertical growth ends, because the
                // step advances right after.
                RicCreateEntFactoryFromEntity(c, m);
                c.A0 = c.S0;
                c.A1 = 34u;
                c.A2 = 0u;
                c.RA = 0x80169160u;
                RicCreateEntFactoryFromEntity(c, m);
                goto L_LoadStep;

                L_80169168:
                c.V0 = 0x80040000u;
                // Growth runs only on calls where bit 0 of the word at 0x8003C998 is set. Other
                // calls just redraw.
                c.V0 = ps.ReadU32(c.V0 - 0x3668u);
                c.V0 &= 1u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.A0 << 1;
                    goto L_Update;
                }
                c.V1 = c.A0 << 1;
                // The left edge moves out 1 and the width grows 2, keeping the rectangle centred
                // on x. 0x80 starts at 1 in step 0, so it runs 1, 3, ... 45 and stops at 45.
                c.V0 = ps.ReadU8(c.S0 + 0x80u);
                c.V0 += c.V1;
                ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x7Cu);
                c.V1 = ps.ReadU8(c.S0 + 0x80u);
                c.V0 = c.A0 + c.V0;
                c.V1 = c.V1 < 44u ? 1u : 0u;
                if (c.V1 != 0u)
                {
                    ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                    goto L_Update;
                }
                ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
                c.V1 = 128u;
                // Step 3 lasts 128 calls here (160 in the column).
                ps.WriteU32(c.S0 + 0x84u, c.V1);
                goto L_IncStep;

                L_801691B8:
                c.V0 = ps.ReadU32(c.S0 + 0x84u);
                c.V0 -= 1u;
                if (c.V0 != 0u)
                {
                    ps.WriteU32(c.S0 + 0x84u, c.V0);
                    goto L_Update;
                }
                ps.WriteU32(c.S0 + 0x84u, c.V0);
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3814u);
                c.A0 = 0u;
                c.RA = 0x801691E0u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = ps.ReadU16(c.S0 + 0x2u);
                c.V1 = ps.ReadU16(c.S0 + 0x7Cu);
                c.V0 = c.A0 - c.V1;
                // S2 = x - half-width, clamped at 0. S1 = x + half-width, clamped at 255. L_Update
                // and L_SetPrim read these saved registers only when the step is 4. That happens
                // only in the same call that set them: step 3's last call or any step 4 call.
                c.S2 = c.V0;
                c.V0 <<= 16;
                if ((int)c.V0 >= 0)
                {
                    c.V0 = c.A0 + c.V1;
                }
                else
                {
                    c.V0 = c.A0 + c.V1;
                    c.S2 = 0u;
                }
                c.S1 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 256 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A0 = 1583u;
                }
                else
                {
                    c.A0 = 1583u;
                    c.S1 = 255u;
                }
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3824u);
                L_CallApi:
                c.RA = 0x80169234u;
                Dispatcher.Call(c, m, c.V0);
                L_LoadStep:
                c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
                L_IncStep:
                c.V0 += 1u;
                ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                goto L_Update;

                L_80169248:
                c.V1 = c.A0 << 1;
                c.V0 = (uint)(short)ps.ReadU16(c.S0 + 0x2u);
                c.V1 |= c.A0;
                c.V0 -= 128u;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 += 128u;
                // Step 4 widens the half-width at 0x7C by 3*(|x-128|+128)/112 per call, where x is
                // the halfword at 0x2. For x=128 that is 384/112 = 3. For x=32 it is 672/112 = 6.
                // The farther from 128, the faster the cross spreads.
                long loResult = (long)(int)c.V1 * (int)c.V0;
                c.LO = (uint)loResult;
                c.HI = (uint)(loResult >> 32);
                c.V1 = c.LO;
                // 0x92492493, together with the add of the dividend and the shift by 6, is signed
                // division by 112 done as a multiply. For x in 0..255 the product is positive, so
                // the sign correction below subtracts 0.
                c.V0 = 0x92490000u;
                c.V0 |= 0x2493u;
                long loResult2 = (long)(int)c.V1 * (int)c.V0;
                c.LO = (uint)loResult2;
                c.HI = (uint)(loResult2 >> 32);
                c.V0 = c.HI;
                c.V0 += c.V1;
                c.V0 = (uint)((int)c.V0 >> 6);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 -= c.V1;
                c.V1 = ps.ReadU16(c.S0 + 0x7Cu);
                c.A0 = ps.ReadU16(c.S0 + 0x2u);
                c.V1 = c.V0 + c.V1;
                c.V0 = c.A0 - c.V1;
                // Same clamp as step 3, recomputed with the widened 0x7C so this call's S2/S1
                // match what is drawn.
                c.S2 = c.V0;
                c.V0 <<= 16;
                if ((int)c.V0 >= 0)
                {
                    ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V1);
                }
                else
                {
                    ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V1);
                    c.S2 = 0u;
                }
                c.V0 = c.A0 + c.V1;
                c.S1 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 256 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V1 = c.S2 << 16;
                }
                else
                {
                    c.V1 = c.S2 << 16;
                    c.S1 = 255u;
                }
                c.V0 = c.S1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 -= c.V1;
                // The entity ends once the clamped span S1-S2 reaches 249. At x=128 that needs a
                // half-width of 125 (span 250). Nearer an edge the clamp cuts one side, so more
                // growth is needed.
                c.V0 = (int)c.V0 < 249 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L_Update;
                }
                c.V0 = 1u;
                c.At = 0x80070000u;
                // This global is set to 1 only on this exit. The failure exit in step 0 jumps past
                // it.
                ps.WriteU16(c.At + 0x2F6Eu, (ushort)c.V0);
                L_Destroy:
                c.A0 = c.S0;
                c.RA = 0x80169308u;
                DestroyEntity_ric(c, m);
                goto L_Return;
            }
            L_Update:
            c.V0 = ps.ReadU8(c.S0 + 0x7Eu);
            c.V1 = ps.ReadU16(c.S0 + 0x2Cu);
            ps.WriteU16(c.S0 + 0x12u, (ushort)0);
            ps.WriteU8(c.S0 + 0x47u, (byte)c.V0);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.A0 = c.S1 << 16;
            }
            else
            {
                c.A0 = c.S1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V1 = c.S2 << 16;
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V0 = c.A0 - c.V1;
                // On step 4, 0x46 gets half the span and 0x10 the span's centre relative to x.
                // Example: S2=0, S1=200, x=90 gives 100 and 10.
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 += c.A0;
                ps.WriteU8(c.S0 + 0x46u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x2u);
                c.V1 = (uint)((int)c.V1 >> 1);
                c.V1 -= c.V0;
                ps.WriteU16(c.S0 + 0x10u, (ushort)c.V1);
                goto L_SetPrim;
            }
            // Outside step 4 the offset is 0 and 0x46 takes the low byte of 0x7C.
            c.V0 = ps.ReadU8(c.S0 + 0x7Cu);
            ps.WriteU16(c.S0 + 0x10u, (ushort)0);
            ps.WriteU8(c.S0 + 0x46u, (byte)c.V0);
            L_SetPrim:
            c.A1 = 0x80080000u;
            c.A1 += 0x6FECu;
            c.V1 = ps.ReadU32(c.S0 + 0x64u);
            c.A0 = ps.ReadU16(c.S0 + 0x7Cu);
            // 0x64 indexes 52-byte records (v*3, *12, *13, *52) from 0x80086FEC. Index 5 lands at
            // 0x800870F0.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = ps.ReadU16(c.S0 + 0x2u);
            c.A1 = c.V0 + c.A1;
            c.V1 -= c.A0;
            // Four x/y pairs form an axis-aligned rectangle. Left = x - 0x7C and right = left +
            // byte 0x80. Top = y(0x6) - 0x7E and bottom = top + byte 0x82. Width and height are
            // read as bytes, so they wrap past 255.
            ps.WriteU16(c.A1 + 0x20u, (ushort)c.V1);
            ps.WriteU16(c.A1 + 0x8u, (ushort)c.V1);
            c.V0 = ps.ReadU16(c.S0 + 0x6u);
            c.V1 = ps.ReadU16(c.S0 + 0x7Eu);
            c.V0 -= c.V1;
            ps.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
            ps.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1 + 0x8u);
            c.V1 = ps.ReadU8(c.S0 + 0x80u);
            c.V0 += c.V1;
            ps.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
            ps.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
            c.A0 = ps.ReadU8(c.S0 + 0x82u);
            c.V0 = 1u;
            ps.WriteU8(c.A1 + 0x24u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0xCu, (byte)c.V0);
            c.V0 = 48u;
            ps.WriteU8(c.A1 + 0x30u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0x18u, (byte)c.V0);
            c.V0 = 248u;
            ps.WriteU8(c.A1 + 0x31u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0x25u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0x19u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0xDu, (byte)c.V0);
            c.V0 = ps.ReadU16(c.A1 + 0xAu);
            c.V1 = 284u;
            ps.WriteU16(c.A1 + 0x1Au, (ushort)c.V1);
            c.V0 += c.A0;
            ps.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
            ps.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
            c.V1 = ps.ReadU16(c.S0 + 0x2Cu);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 49u;
            }
            else
            {
                c.V0 = 49u;
                // On step 4 the left and right edges come from the clamped S2/S1 instead of 0x7C
                // and 0x80.
                ps.WriteU16(c.A1 + 0x20u, (ushort)c.S2);
                ps.WriteU16(c.A1 + 0x8u, (ushort)c.S2);
                ps.WriteU16(c.A1 + 0x2Cu, (ushort)c.S1);
                ps.WriteU16(c.A1 + 0x14u, (ushort)c.S1);
            }
            ps.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 0x24u);
            ps.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
            c.V0 = 2u;
            c.At = 0x80070000u;
            // Set to 2 on every call that draws, never on the destroy paths.
            ps.WriteU16(c.At + 0x2F06u, (ushort)c.V0);
            L_Return:
            c.RA = ps.ReadU32(c.SP + 0x1Cu);
            c.S2 = ps.ReadU32(c.SP + 0x18u);
            c.S1 = ps.ReadU32(c.SP + 0x14u);
            c.S0 = ps.ReadU32(c.SP + 0x10u);
            c.SP += 0x20u;
        }
        /// <summary>
        /// Column with the same first four steps. Step 4 narrows it instead and destroys it. Only
        /// S0 and RA are saved because S1/S2 are not used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntityRevivalColumn(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP -= 0x18u;
            ps.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            c.A1 = 3u;
            ps.WriteU32(c.SP + 0x14u, c.RA);
            c.V1 = ps.ReadU16(c.S0 + 0x2Cu);
            c.V0 = c.V1 < 5u ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.A0 = 1u;
            }
            else
            {
                c.A0 = 1u;
                c.V0 = c.V1 << 2;
                c.At = 0x80150000u;
                c.At += c.V0;
                c.V0 = ps.ReadU32(c.At + 0x6AECu);
                switch (c.V0) {
                    case 0x801694B4u:
                        goto L_801694B4;
                    case 0x8016951Cu:
                        goto L_8016951C;
                    case 0x8016954Cu:
                        goto L_8016954C;
                    case 0x8016959Cu:
                        goto L_8016959C;
                    case 0x801695C4u:
                        goto L_801695C4;
                }
                Dispatcher.Call(c, m, c.V0);
                return;

                L_801694B4:
                c.A0 = 4u;
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3848u);
                c.A1 = 1u;
                c.RA = 0x801694CCu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = 0xFFFFFFFFu;
                if (c.V0 == c.V1)
                {
                    ps.WriteU32(c.S0 + 0x64u, c.V0);
                    goto L_Destroy;
                }
                ps.WriteU32(c.S0 + 0x64u, c.V0);
                c.A0 = 0x80150000u;
                c.A0 += 0x5E3Cu;
                c.A1 = 0x80150000u;
                c.A1 += 0x5DDCu;
                // Unlike the cross, y at 0x6 is set to 120 only once, here.
                c.V0 = 0x00810000u;
                ps.WriteU32(c.S0 + 0x34u, c.V0);
                c.V0 = 120u;
                ps.WriteU16(c.S0 + 0x6u, (ushort)c.V0);
                c.V0 = 1u;
                ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                c.V0 = 194u;
                ps.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                c.RA = 0x80169514u;
                SoTN_main.LoadImage(c, m);
                goto L_LoadStep;

                L_8016951C:
                c.V0 = ps.ReadU16(c.S0 + 0x7Eu);
                c.A0 = c.A1 << 1;
                c.V0 = c.A1 + c.V0;
                ps.WriteU16(c.S0 + 0x7Eu, (ushort)c.V0);
                c.V0 = ps.ReadU8(c.S0 + 0x82u);
                c.V1 = ps.ReadU8(c.S0 + 0x7Eu);
                c.V0 += c.A0;
                c.V1 = c.V1 < 112u ? 1u : 0u;
                if (c.V1 != 0u)
                {
                    ps.WriteU8(c.S0 + 0x82u, (byte)c.V0);
                    goto L_SetPrim;
                }
                ps.WriteU8(c.S0 + 0x82u, (byte)c.V0);
                goto L_LoadStep;

                L_8016954C:
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3668u);
                c.V0 &= 1u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.A0 << 1;
                    goto L_SetPrim;
                }
                c.V1 = c.A0 << 1;
                c.V0 = ps.ReadU8(c.S0 + 0x80u);
                c.V0 += c.V1;
                ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x7Cu);
                c.V1 = ps.ReadU8(c.S0 + 0x80u);
                c.V0 = c.A0 + c.V0;
                c.V1 = c.V1 < 44u ? 1u : 0u;
                if (c.V1 != 0u)
                {
                    ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                    goto L_SetPrim;
                }
                ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
                c.V1 = 160u;
                ps.WriteU32(c.S0 + 0x84u, c.V1);
                goto L_IncStep;

                L_8016959C:
                c.V0 = ps.ReadU32(c.S0 + 0x84u);
                c.V0 -= 1u;
                if (c.V0 != 0u)
                {
                    ps.WriteU32(c.S0 + 0x84u, c.V0);
                    goto L_SetPrim;
                }
                ps.WriteU32(c.S0 + 0x84u, c.V0);
                L_LoadStep:
                c.V0 = ps.ReadU16(c.S0 + 0x2Cu);
                L_IncStep:
                c.V0 += 1u;
                ps.WriteU16(c.S0 + 0x2Cu, (ushort)c.V0);
                goto L_SetPrim;

                L_801695C4:
                c.V0 = 0x80040000u;
                c.V0 = ps.ReadU32(c.V0 - 0x3668u);
                c.V0 &= 1u;
                if (c.V0 == 0u)
                {
                    c.V1 = c.A0 << 2;
                    goto L_SetPrim;
                }
                // Narrowing mirrors step 2: the left edge moves in 2 and the width drops 4, so the
                // rectangle stays centred. From 45 the width goes 41, 37, ... 5, 1. At 1 (< 4) the
                // entity ends before the byte can wrap below 0.
                c.V1 = c.A0 << 2;
                c.V0 = ps.ReadU8(c.S0 + 0x80u);
                c.A0 <<= 1;
                c.V0 -= c.V1;
                ps.WriteU8(c.S0 + 0x80u, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S0 + 0x7Cu);
                c.V1 = ps.ReadU8(c.S0 + 0x80u);
                c.V0 -= c.A0;
                c.V1 = c.V1 < 4u ? 1u : 0u;
                if (c.V1 == 0u)
                {
                    ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                    goto L_SetPrim;
                }
                ps.WriteU16(c.S0 + 0x7Cu, (ushort)c.V0);
                L_Destroy:
                c.A0 = c.S0;
                c.RA = 0x8016960Cu;
                DestroyEntity_ric(c, m);
                goto L_Return;
            }
            L_SetPrim:
            c.A1 = 0x80080000u;
            c.A1 += 0x6FECu;
            c.V1 = ps.ReadU32(c.S0 + 0x64u);
            c.A0 = ps.ReadU16(c.S0 + 0x7Cu);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = ps.ReadU16(c.S0 + 0x2u);
            c.A1 = c.V0 + c.A1;
            c.V1 -= c.A0;
            ps.WriteU16(c.A1 + 0x20u, (ushort)c.V1);
            ps.WriteU16(c.A1 + 0x8u, (ushort)c.V1);
            c.V0 = ps.ReadU16(c.S0 + 0x6u);
            c.V1 = ps.ReadU16(c.S0 + 0x7Eu);
            c.V0 -= c.V1;
            ps.WriteU16(c.A1 + 0xAu, (ushort)c.V0);
            ps.WriteU16(c.A1 + 0x16u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1 + 0x8u);
            c.V1 = ps.ReadU8(c.S0 + 0x80u);
            c.V0 += c.V1;
            ps.WriteU16(c.A1 + 0x2Cu, (ushort)c.V0);
            ps.WriteU16(c.A1 + 0x14u, (ushort)c.V0);
            c.A0 = ps.ReadU8(c.S0 + 0x82u);
            c.V0 = 1u;
            ps.WriteU8(c.A1 + 0x24u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0xCu, (byte)c.V0);
            c.V0 = 48u;
            ps.WriteU8(c.A1 + 0x30u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0x18u, (byte)c.V0);
            c.V0 = 248u;
            ps.WriteU8(c.A1 + 0x31u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0x25u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0x19u, (byte)c.V0);
            ps.WriteU8(c.A1 + 0xDu, (byte)c.V0);
            c.V0 = 284u;
            ps.WriteU16(c.A1 + 0x1Au, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.A1 + 0xAu);
            c.V1 = 0x80040000u;
            c.V1 = ps.ReadU32(c.V1 - 0x3668u);
            c.V0 += c.A0;
            c.V1 &= 1u;
            ps.WriteU16(c.A1 + 0x2Eu, (ushort)c.V0);
            // The mode halfword at 0x32 is 49 on calls where bit 0 is set and 8 otherwise, so the
            // column alternates as that bit changes.
            if (c.V1 == 0u)
            {
                ps.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
            }
            else
            {
                ps.WriteU16(c.A1 + 0x22u, (ushort)c.V0);
                c.V0 = 49u;
                goto L_SetBlend;
            }
            c.V0 = 8u;
            L_SetBlend:
            ps.WriteU16(c.A1 + 0x32u, (ushort)c.V0);
            c.V0 = ps.ReadU16(c.S0 + 0x24u);
            ps.WriteU16(c.A1 + 0x26u, (ushort)c.V0);
            L_Return:
            c.RA = ps.ReadU32(c.SP + 0x14u);
            c.S0 = ps.ReadU32(c.SP + 0x10u);
            c.SP += 0x18u;
        }
#if false // Left out of the build (see README): needs RicEntitySubwpnCross_Impl, which nothing defines
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RicEntitySubwpnCross(CpuContext c, IMemory m)
        {
            // A false return from the hook skips the body for this call.
            if (!PreHook.Run(WidescreenPatch.RicEntitySubwpnCrossWide, c, m)) return;
            RicEntitySubwpnCross_Impl(c, m);
        }
#endif
    }
}
