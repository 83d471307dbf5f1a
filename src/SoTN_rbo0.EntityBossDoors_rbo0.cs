using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_rbo0
    {
        /// <summary>
        /// Door state machine on the step at +44. Step 0 sets up, 1 waits then opens the tiles, 2
        /// sinks, 3 waits then closes, 4 rises. Steps 5 and 0x20 do nothing, 0x10 sets +22, 0xFF is
        /// the tuning mode, and any other step goes straight to the exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBossDoors_rbo0(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            // S0 and RA are saved because S0 holds the entity pointer across the calls below; both
            // are restored on exit.
            c.SP -= 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = 3u;
            if (c.V1 == c.V0) goto L_80194110;
            else
            {
                c.V0 = (uint)((int) (ushort)c.V1 < 4 ? 1 : 0);
            }
            if (c.V0 == 0u) goto L_80193DA8;
            c.V0 = 1u;
            if (c.V1 == c.V0) goto L_80194034;
            c.V0 = (uint)((int) (ushort)c.V1 < 2 ? 1 : 0);
            if (c.V0 == 0u) goto L_801940E0;
            if (c.V1 != 0u) goto L_80194314;
            goto L_80193DE8;
            L_80193DA8:
            c.V0 = 0x10u;
            if (c.V1 == c.V0) goto L_801941F8;
            c.V0 = (uint)((int)c.V1 < 17 ? 1 : 0);
            if (c.V0 == 0u) goto L_80193DCC;
            c.V0 = 4u;
            if (c.V1 != c.V0) goto L_80194314;
            goto L_801941A8;
            L_80193DCC:
            c.V0 = 0x20u;
            if (c.V1 == c.V0)
            {
                c.V0 = 0xFFu;
                goto L_80194314;
            }
            c.V0 = 0xFFu;
            if (c.V1 != c.V0) goto L_80194314;
            goto L_80194284;
            L_80193DE8:
            c.A0 = 0x80180000u;
            c.A0 += 0x4A0u;
            c.RA = 0x80193DF4u;
            InitializeEntity_rbo0(c, m);
            // +48 is read once. 0x100 and 0x200 pick the two parked variants, which spawn nothing
            // and go to steps 0x10 and 0x20. 0x100 is tested first, so a value with both bits
            // takes that branch.
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V1 & 0x100u;
            if (c.V0 == 0u) goto L_80193E1C;
            c.V0 = 2u;
            a.WriteU16(c.S0 + 86u, (ushort) c.V0);
            c.V0 = 0x6Au;
            a.WriteU16(c.S0 + 36u, (ushort) c.V0);
            c.V0 = 0x10u;
            a.WriteU16(c.S0 + 44u, (ushort) c.V0);
            goto L_80194314;
            L_80193E1C:
            c.V0 = c.V1 & 0x200u;
            if (c.V0 == 0u) goto L_80193E40;
            c.V0 = 3u;
            a.WriteU16(c.S0 + 86u, (ushort) c.V0);
            c.V0 = 0x6Bu;
            a.WriteU16(c.S0 + 36u, (ushort) c.V0);
            c.V0 = 0x20u;
            a.WriteU16(c.S0 + 44u, (ushort) c.V0);
            goto L_80194314;
            L_80193E40:
            c.A3 = 1u;
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = 0x6Au;
            a.WriteU16(c.S0 + 86u, (ushort) c.A3);
            a.WriteU16(c.S0 + 36u, (ushort) c.V0);
            // Only a zero +48 selects this layout; any other value without 0x100 or 0x200 takes
            // the second one.
            if (c.V1 != 0u) goto L_80193F08;
            c.A0 = 0x17u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 0xBCu;
            a.WriteU16(c.S0 + 20u, (ushort) c.A3);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 0x308Eu);
            // Screen x is the world x minus the camera x at 0x8007308E, so camera x 0x100 gives
            // 0x1B1 - 0x100 = 0xB1. Y works the same way with 0x80073092.
            c.V0 = 0x1B1u;
            c.V0 -= c.V1;
            a.WriteU16(c.S0 + 2u, (ushort) c.V0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 0x3092u);
            c.V0 = 0x5Au;
            c.V0 -= c.V1;
            a.WriteU16(c.S0 + 6u, (ushort) c.V0);
            c.RA = 0x80193E98u;
            CreateEntityFromEntity_rbo0(c, m);
            c.A0 = 0x17u;
            c.A1 = c.S0;
            // The entity created at S0+0xBC covers 0xBC..0x177, so 236 is its +48 (set to 0x100),
            // 190 its +2, 0xC2 its +6 and 0xD0 its +20, which copies this entity's +20.
            c.V0 = a.ReadU16(c.S0 + 0xBEu);
            c.V1 = 0x100u;
            a.WriteU16(c.S0 + 236u, (ushort) c.V1);
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 += 7u;
            a.WriteU16(c.S0 + 190u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S0 + 0xC2u);
            c.A2 = c.S0 + 0x178u;
            a.WriteU16(c.S0 + 0xD0u, (ushort) c.V1);
            c.V0 -= 13u;
            a.WriteU16(c.S0 + 0xC2u, (ushort) c.V0);
            c.RA = 0x80193ED0u;
            CreateEntityFromEntity_rbo0(c, m);
            c.V0 = 0x200u;
            a.WriteU16(c.S0 + 0x1A8u, (ushort) c.V0);
            // 0x178 starts the second created entity: 0x1A8 is its +48 (0x200), 0x17A and 0x17E
            // its +2 and +6, and 0x18C its +20.
            c.V0 = a.ReadU16(c.S0 + 0x17Au);
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 += 7u;
            a.WriteU16(c.S0 + 0x17Au, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x17Eu);
            a.WriteU16(c.S0 + 0x18Cu, (ushort) c.V1);
            // This entity is moved up 64 only after both creations. Step 2 lowers it one pixel a
            // frame for the 0x40 timer, which brings it back to the set-up height.
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.V0 -= 49u;
            c.V1 -= 64u;
            a.WriteU16(c.S0 + 0x17Eu, (ushort) c.V0);
            a.WriteU16(c.S0 + 6u, (ushort) c.V1);
            goto L_80193FB0;
            L_80193F08:
            c.A0 = 0x17u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 0xBCu;
            a.WriteU16(c.S0 + 20u, (ushort) 0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 0x308Eu);
            c.V0 = 0x4Fu;
            c.V0 -= c.V1;
            a.WriteU16(c.S0 + 2u, (ushort) c.V0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU16(c.V1 + 0x3092u);
            c.V0 = 0x6Au;
            c.V0 -= c.V1;
            a.WriteU16(c.S0 + 6u, (ushort) c.V0);
            c.RA = 0x80193F44u;
            CreateEntityFromEntity_rbo0(c, m);
            c.A0 = 0x17u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 0x178u;
            c.V0 = 0x100u;
            a.WriteU16(c.S0 + 236u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S0 + 0xBEu);
            c.A3 = a.ReadU16(c.S0 + 20u);
            c.V1 = a.ReadU16(c.S0 + 0xC2u);
            c.V0 -= 7u;
            c.V1 -= 20u;
            a.WriteU16(c.S0 + 190u, (ushort) c.V0);
            a.WriteU16(c.S0 + 0xD0u, (ushort) c.A3);
            a.WriteU16(c.S0 + 0xC2u, (ushort) c.V1);
            c.RA = 0x80193F7Cu;
            CreateEntityFromEntity_rbo0(c, m);
            c.V0 = a.ReadU16(c.S0 + 0x17Au);
            c.A0 = a.ReadU16(c.S0 + 20u);
            c.V1 = 0x200u;
            a.WriteU16(c.S0 + 0x1A8u, (ushort) c.V1);
            // The lift here is 80, matching the 0x50 timer that step 1 picks when +48 is nonzero.
            c.V1 = a.ReadU16(c.S0 + 6u);
            c.V0 -= 6u;
            a.WriteU16(c.S0 + 0x17Au, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S0 + 0x17Eu);
            c.V1 -= 80u;
            a.WriteU16(c.S0 + 0x18Cu, (ushort) c.A0);
            a.WriteU16(c.S0 + 6u, (ushort) c.V1);
            c.V0 -= 65u;
            a.WriteU16(c.S0 + 0x17Eu, (ushort) c.V0);
            L_80193FB0:
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x1A5u;
            a.WriteU16(c.V1 + 0x1F6u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.A0 = 0x1A6u;
            a.WriteU16(c.V0 + 0x1B6u, (ushort) c.A0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x1A7u;
            a.WriteU16(c.V1 + 0x176u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x136u, (ushort) c.A0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x1A4u;
            a.WriteU16(c.V1 + 0x208u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.A0 = 0x1A8u;
            a.WriteU16(c.V0 + 0x1C8u, (ushort) c.A0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.V1 = 0x1A9u;
            a.WriteU16(c.V0 + 0x188u, (ushort) c.V1);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x148u, (ushort) c.A0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x108u, (ushort) c.V1);
            // Step 0 falls through here. So if the word at 0x801806AC is already nonzero, opening
            // starts in the set-up frame; while it is zero, this step just waits.
            L_80194034:
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 + 0x6ACu);
            if (c.V0 == 0u) goto L_80194314;
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 == 0u) goto L_80194050;
            c.V0 = 0x50u;
            goto L_80194054;
            L_80194050:
            c.V0 = 0x40u;
            L_80194054:
            a.WriteU16(c.S0 + 128u, (ushort) c.V0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0xF6u;
            a.WriteU16(c.V1 + 0x1F6u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.A0 = 0xFEu;
            a.WriteU16(c.V0 + 0x1B6u, (ushort) c.A0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x106u;
            a.WriteU16(c.V1 + 0x176u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x136u, (ushort) c.A0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0xEEu;
            a.WriteU16(c.V1 + 0x208u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.A0 = 0x17Fu;
            a.WriteU16(c.V0 + 0x1C8u, (ushort) c.A0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.V1 = 0x187u;
            a.WriteU16(c.V0 + 0x188u, (ushort) c.V1);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x148u, (ushort) c.A0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x108u, (ushort) c.V1);
            goto L_801941E8;
            L_801940E0:
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.V0 &= 1u;
            if (c.V0 == 0u) goto L_801940F8;
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 += 1u;
            goto L_801940FC;
            L_801940F8:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 -= 1u;
            L_801940FC:
            a.WriteU16(c.S0 + 2u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V1 = a.ReadU16(c.S0 + 128u);
            c.V0 += 1u;
            goto L_801941D4;
            // Step 3 waits for the word at 0x801806AC to return to zero. It then closes the tiles
            // and arms a 0x60 (96) frame timer for step 4.
            L_80194110:
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 + 0x6ACu);
            if (c.V0 != 0u)
            {
                c.V0 = 0x60u;
                goto L_80194314;
            }
            c.V0 = 0x60u;
            a.WriteU16(c.S0 + 128u, (ushort) c.V0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x1A5u;
            a.WriteU16(c.V1 + 0x1F6u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.A0 = 0x1A6u;
            a.WriteU16(c.V0 + 0x1B6u, (ushort) c.A0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x1A7u;
            a.WriteU16(c.V1 + 0x176u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x136u, (ushort) c.A0);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 + 0x3084u);
            c.V0 = 0x1A4u;
            a.WriteU16(c.V1 + 0x208u, (ushort) c.V0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.A0 = 0x1A8u;
            a.WriteU16(c.V0 + 0x1C8u, (ushort) c.A0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            c.V1 = 0x1A9u;
            a.WriteU16(c.V0 + 0x188u, (ushort) c.V1);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x148u, (ushort) c.A0);
            c.V0 = 0x80070000u;
            c.V0 = a.ReadU32(c.V0 + 0x3084u);
            a.WriteU16(c.V0 + 0x108u, (ushort) c.V1);
            goto L_801941E8;
            L_801941A8:
            c.V0 = a.ReadU16(c.S0 + 128u);
            c.V0 &= 1u;
            if (c.V0 == 0u) goto L_801941C0;
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 += 1u;
            goto L_801941C4;
            L_801941C0:
            c.V0 = a.ReadU16(c.S0 + 2u);
            c.V0 -= 1u;
            L_801941C4:
            a.WriteU16(c.S0 + 2u, (ushort) c.V0);
            // Step 4 moves y up one pixel per frame, 96 in total, then advances to step 5, which
            // does nothing.
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V1 = a.ReadU16(c.S0 + 128u);
            c.V0 -= 1u;
            L_801941D4:
            c.V1 -= 1u;
            a.WriteU16(c.S0 + 128u, (ushort) c.V1);
            // Only the low 16 bits are tested because the timer is stored as a halfword;
            // decrementing a zero timer wraps to 0xFFFF instead of ending.
            c.V1 <<= 16;
            a.WriteU16(c.S0 + 6u, (ushort) c.V0);
            if (c.V1 != 0u) goto L_80194314;
            L_801941E8:
            c.V0 = a.ReadU16(c.S0 + 44u);
            c.V0 += 1u;
            a.WriteU16(c.S0 + 44u, (ushort) c.V0);
            goto L_80194314;
            L_801941F8:
            c.V0 = 0x80180000u;
            c.V0 = a.ReadU32(c.V0 + 0x6ACu);
            if (c.V0 == 0u) goto L_80194220;
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU16(c.V0 - 0x3668u);
            c.V0 &= 1u;
            c.V0 += 1u;
            a.WriteU16(c.S0 + 22u, (ushort) c.V0);
            goto L_80194314;
            L_80194220:
            a.WriteU16(c.S0 + 22u, (ushort) 0);
            goto L_80194314;
            L_80194284:
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 86u);
            c.A0 = 0x80190000u;
            c.A0 += 0x35A4u;
            c.RA = 0x80194294u;
            SoTN_main.FntPrint(c, m);
            // Button bit 0x80 raises +86 once per press, with +48 reused as its latch and cleared
            // on release. While the latch is set the method exits here, so the 0x20 check is
            // skipped.
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU16(c.V0 + 0x7498u);
            c.V0 &= 0x80u;
            if (c.V0 == 0u) goto L_801942D0;
            c.V0 = a.ReadU16(c.S0 + 48u);
            if (c.V0 != 0u) goto L_80194314;
            c.V0 = a.ReadU16(c.S0 + 86u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 += 1u;
            c.V1 |= 1u;
            a.WriteU16(c.S0 + 86u, (ushort) c.V0);
            a.WriteU16(c.S0 + 48u, (ushort) c.V1);
            goto L_801942D4;
            L_801942D0:
            a.WriteU16(c.S0 + 48u, (ushort) 0);
            L_801942D4:
            c.V0 = 0x80090000u;
            c.V0 = a.ReadU16(c.V0 + 0x7498u);
            c.V0 &= 0x20u;
            if (c.V0 == 0u) goto L_80194310;
            c.V0 = a.ReadU16(c.S0 + 46u);
            if (c.V0 != 0u) goto L_80194314;
            c.V0 = a.ReadU16(c.S0 + 86u);
            c.V1 = a.ReadU16(c.S0 + 46u);
            c.V0 -= 1u;
            c.V1 |= 1u;
            a.WriteU16(c.S0 + 86u, (ushort) c.V0);
            a.WriteU16(c.S0 + 46u, (ushort) c.V1);
            goto L_80194314;
            L_80194310:
            a.WriteU16(c.S0 + 46u, (ushort) 0);
            L_80194314:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP += 24u;
        }
        /// <summary>
        /// Keeps the object at the pointer in 0x8006C3B8 at or above 0xE0, measured as its +6 plus
        /// the halfword at A0+2 plus the camera y. When it clamps, it also clears the words at +8
        /// and +12 and returns 1 in V0; otherwise it returns 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_80194338(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP -= 8u;
            c.A2 = 0x80070000u;
            c.A2 = a.ReadU32(c.A2 - 0x3C48u);
            c.V0 = (uint)(int)(short)a.ReadU16(c.A0 + 2u);
            c.A1 = (uint)(int)(short)a.ReadU16(c.A2 + 6u);
            c.V1 = 0x80070000u;
            c.V1 = (uint)(int)(short)a.ReadU16(c.V1 + 0x3092u);
            c.V0 = c.A1 + c.V0;
            c.A0 = c.V0 + c.V1;
            c.V0 = 0xE0u;
            // Example: +6 of 0xD0, A0+2 of 0x18 and camera y 0 give 0xE0 - 0xE8 = -8, so +6
            // becomes 0xC8.
            c.A0 = c.V0 - c.A0;
            // Signed test: an exact touch (zero) also counts as clamped.
            if ((int)c.A0 > 0) goto L_8019436C;
            c.V1 = c.A1;
            c.V0 = 1u;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.A2 + 6u, (ushort) c.V1);
            a.WriteU32(c.A2 + 8u, 0u);
            a.WriteU32(c.A2 + 12u, 0u);
            goto L_80194388;
            L_8019436C:
            c.V1 = c.A1;
            c.V0 = 0u;
            L_80194388:
            c.SP += 8u;
        }

#if false // Left out of the build (see README): needs RBO0_EntityBoss, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO0_EntityBoss(CpuContext c, IMemory m)
        {
            // All of this entity's logic runs in RandoPatch.RBO0_EntityBoss.
            RandoPatch.RBO0_EntityBoss(c, m);
        }
#endif
        
        /// <summary>
        /// Returns a move id in V0. The result is 0 unless the player side matches +20 of the
        /// object at 0x8006C3B8; otherwise it comes from the flag word at 0x80072F2C and the X
        /// distance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801946F4(CpuContext c, IMemory m)
        {
            var a = (PSMemory)m;
            c.SP -= 32u;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 0x80194708u;
            GetSideToPlayer_rbo0(c, m);
            c.V1 = 0x80070000u;
            c.V1 = a.ReadU32(c.V1 - 0x3C48u);
            c.V1 = a.ReadU16(c.V1 + 20u);
            // The whole halfword at +20 is compared with 0 or 1, so any other value there always
            // yields 0.
            c.S0 = c.V0 & 1u;
            c.V0 = 0u;
            if (c.V1 != c.S0) goto L_80194790;
            // The flags are kept in S0, which is saved on entry, so they survive the distance
            // call.
            c.S0 = 0x80070000u;
            c.S0 = a.ReadU32(c.S0 + 0x2F2Cu);
            c.V0 = c.S0 & 0x800u;
            c.S1 = 0u;
            // 0x800 gives 9, or 0x12 when 0x20 is also set; without 0x800 the result starts at 0.
            if (c.V0 == 0u) goto L_80194744;
            c.V0 = c.S0 & 0x20u;
            c.S1 = 9u;
            if (c.V0 == 0u) goto L_80194744;
            c.S1 = 0x12u;
            L_80194744:
            c.V0 = c.S0 & 0x400u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1;
                goto L_80194790;
            }
            c.V0 = c.S1;
            c.RA = 0x80194760u;
            GetDistanceToPlayerX_rbo0(c, m);
            c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
            if (c.V0 == 0u) goto L_8019477C;
            c.V0 = c.S0 & 0x20u;
            c.S1 = 9u;
            if (c.V0 == 0u) goto L_8019478C;
            c.S1 = 0x11u;
            goto L_8019478C;
            L_8019477C:
            c.V0 = c.S0 & 0x2000u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1;
                goto L_80194790;
            }
            c.V0 = c.S1;
            c.S1 = 0x13u;
            L_8019478C:
            c.V0 = c.S1;
            L_80194790:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP += 32u;
        }
    }
}
