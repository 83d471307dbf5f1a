using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_te3
    {
        /// <summary>
        /// Updates the quad whose address is at +144 of the entity held in the global word. A0
        /// indexes 12-byte layout records and A1 picks a mode. Mode 0 writes corner bytes, position
        /// and black colour. Mode 1 pulses colour from a sine. Mode 2 fades out. Any other mode
        /// returns V0 = 0 without touching the quad. V0 is 1 only when the fade-out finishes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void TE3_UpdateBodyDisplay(CpuContext c, IMemory m)
        {
            PSMemory mapped = (PSMemory)m;
            {
                // This is a 32-byte frame with S0, S1 and RA at +16, +20 and +24. Every path
                // restores them at L3.
                c.SP = c.SP - 32u;
                // The index is multiplied by 12 (A0*2 + A0, then *4), so index 3 selects the
                // record 36 bytes past the table start.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 6704u;
                mapped.WriteU32(c.SP + 20u, c.S1);
                c.S1 = c.V0 + c.V1;
                c.V1 = 2147942400u;
                c.V1 = mapped.ReadU32(c.V1 - 15764u);
                c.V0 = 1u;
                mapped.WriteU32(c.SP + 24u, c.RA);
                mapped.WriteU32(c.SP + 16u, c.S0);
                c.S0 = mapped.ReadU32(c.V1 + 144u);
                // A1 == 1 skips the else block and lands on the sine path. Negative modes pass the
                // A1 < 2 test but are not 0, so they return 0.
                if (c.A1 == c.V0)
                {
                    c.V0 = ((int)(c.A1) < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)(c.A1) < 2) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.A1 == 0u)
                        {
                            c.V0 = 0u;
                            goto L0;
                        }
                        c.V0 = 0u;
                        goto L3;
                    }
                    c.V0 = 2u;
                    if (c.A1 == c.V0)
                    {
                        c.A0 = c.S0;
                        goto L1;
                    }
                    c.A0 = c.S0;
                    c.V0 = 0u;
                    goto L3;
        // Mode 0: corners get u and u+width, v and v+height from the record bytes at +0, +2, +4
        // and +6. The sums are truncated to a byte, so u + width above 255 wraps.
        L0:
                    c.V0 = mapped.ReadU8(c.S1 + 0u);
                    mapped.WriteU8(c.S0 + 36u, (byte)c.V0);
                    mapped.WriteU8(c.S0 + 12u, (byte)c.V0);
                    c.V0 = mapped.ReadU8(c.S1 + 0u);
                    c.V1 = mapped.ReadU8(c.S1 + 4u);
                    c.V0 = c.V0 + c.V1;
                    mapped.WriteU8(c.S0 + 48u, (byte)c.V0);
                    mapped.WriteU8(c.S0 + 24u, (byte)c.V0);
                    c.V0 = mapped.ReadU8(c.S1 + 2u);
                    mapped.WriteU8(c.S0 + 25u, (byte)c.V0);
                    mapped.WriteU8(c.S0 + 13u, (byte)c.V0);
                    c.V0 = mapped.ReadU8(c.S1 + 2u);
                    c.V1 = mapped.ReadU8(c.S1 + 6u);
                    c.V0 = c.V0 + c.V1;
                    mapped.WriteU8(c.S0 + 49u, (byte)c.V0);
                    mapped.WriteU8(c.S0 + 37u, (byte)c.V0);
                    // When the facing flag at entity+20 is set, the quad is mirrored. The left
                    // edge is entity x minus the record offset at +8, and the right edge lies a
                    // further width to the left. With x 100, offset 10 and width 30, it spans
                    // 110..140 unmirrored and 90..60 mirrored.
                    c.V1 = 2147942400u;
                    c.V1 = mapped.ReadU32(c.V1 - 15764u);
                    c.V0 = mapped.ReadU16(c.V1 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = mapped.ReadU16(c.V1 + 2u);
                        c.V1 = mapped.ReadU16(c.S1 + 8u);
                        c.V0 = c.V0 - c.V1;
                        c.V1 = c.V0;
                        mapped.WriteU16(c.S0 + 32u, (ushort)c.V1);
                        mapped.WriteU16(c.S0 + 8u, (ushort)c.V1);
                        c.V1 = mapped.ReadU16(c.S1 + 4u);
                        c.V0 = c.V0 - c.V1;
                    }
                    else
                    {
                        c.V1 = mapped.ReadU16(c.V1 + 2u);
                        c.V0 = mapped.ReadU16(c.S1 + 8u);
                        c.V1 = c.V1 + c.V0;
                        c.V0 = c.V1;
                        mapped.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        mapped.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = mapped.ReadU16(c.S1 + 4u);
                        c.V0 = c.V0 + c.V1;
                    }
                    mapped.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    mapped.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = mapped.ReadU32(c.V0 - 15764u);
                    c.A2 = mapped.ReadU16(c.V0 + 6u);
                    c.V0 = mapped.ReadU16(c.S1 + 10u);
                    c.A2 = c.A2 + c.V0;
                    c.V0 = c.A2;
                    mapped.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    mapped.WriteU16(c.S0 + 10u, (ushort)c.V0);
                    c.V0 = mapped.ReadU16(c.S1 + 6u);
                    // The colour bytes are zeroed, then the whole word is copied to the other
                    // three corner colours, so byte +7 is copied along unchanged.
                    mapped.WriteU8(c.S0 + 6u, (byte)0u);
                    mapped.WriteU8(c.S0 + 5u, (byte)0u);
                    mapped.WriteU8(c.S0 + 4u, (byte)0u);
                    c.V1 = mapped.ReadU32(c.S0 + 4u);
                    c.A0 = mapped.ReadU32(c.S0 + 4u);
                    c.A1 = mapped.ReadU32(c.S0 + 4u);
                    mapped.WriteU32(c.S0 + 16u, c.V1);
                    mapped.WriteU32(c.S0 + 28u, c.A0);
                    mapped.WriteU32(c.S0 + 40u, c.A1);
                    c.A0 = 2147942400u;
                    c.A0 = mapped.ReadU32(c.A0 - 15764u);
                    // V0 still holds the record height read above, so the bottom edge is the top y
                    // plus the height.
                    c.V0 = c.V0 + c.A2;
                    mapped.WriteU16(c.S0 + 46u, (ushort)c.V0);
                    mapped.WriteU16(c.S0 + 34u, (ushort)c.V0);
                    c.V0 = mapped.ReadU16(c.A0 + 36u);
                    // +50 gets 55 and +38 gets the entity's +36 halfword plus one.
                    c.V1 = 55u;
                    mapped.WriteU16(c.S0 + 50u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    mapped.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    // Brightness is reset to 0 so mode 1 ramps up from black.
                    mapped.WriteU8(c.A0 + 140u, (byte)0u);
                    goto L2;
                }
                // Mode 1: V1 still holds the entity pointer read at the top. The angle at
                // entity+130 is sign-extended before rsin.
                c.A0 = (uint)((int)(short)(mapped.ReadU16(c.V1 + 130u)));
                c.RA = 0x801c7868u;
                SoTN_main.rsin(c, m);
                c.V1 = 2147942400u;
                c.V1 = mapped.ReadU32(c.V1 - 15764u);
                c.V1 = mapped.ReadU8(c.V1 + 140u);
                // rsin uses 4096 as one, so |sin| times brightness, shifted right 12, gives a
                // colour from 0 up to the brightness. Brightness 128 with sin 2048 gives 64. The
                // brightness and angle used here are the values from before this call's
                // increments.
                if (((int)(c.V0)) < 0)
                {
                    c.V0 = 0u - c.V0;
                }
                {
                    long mulResult = (long)(int)c.V1 * (long)(int)c.V0;
                    c.LO = (uint)mulResult;
                    c.HI = (uint)(mulResult >> 32);
                }
                c.V0 = c.LO;
                c.V0 = c.V0 >> 12;
                mapped.WriteU8(c.S0 + 6u, (byte)c.V0);
                mapped.WriteU8(c.S0 + 5u, (byte)c.V0);
                mapped.WriteU8(c.S0 + 4u, (byte)c.V0);
                c.V0 = mapped.ReadU32(c.S0 + 4u);
                c.V1 = mapped.ReadU32(c.S0 + 4u);
                c.A0 = mapped.ReadU32(c.S0 + 4u);
                mapped.WriteU32(c.S0 + 16u, c.V0);
                mapped.WriteU32(c.S0 + 28u, c.V1);
                mapped.WriteU32(c.S0 + 40u, c.A0);
                c.V1 = 2147942400u;
                c.V1 = mapped.ReadU32(c.V1 - 15764u);
                c.V0 = mapped.ReadU16(c.V1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = mapped.ReadU16(c.V1 + 2u);
                    c.V1 = mapped.ReadU16(c.S1 + 8u);
                    c.V0 = c.V0 - c.V1;
                    c.V1 = c.V0;
                    mapped.WriteU16(c.S0 + 32u, (ushort)c.V1);
                    mapped.WriteU16(c.S0 + 8u, (ushort)c.V1);
                    c.V1 = mapped.ReadU16(c.S1 + 4u);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V1 = mapped.ReadU16(c.V1 + 2u);
                    c.V0 = mapped.ReadU16(c.S1 + 8u);
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.V1;
                    mapped.WriteU16(c.S0 + 32u, (ushort)c.V0);
                    mapped.WriteU16(c.S0 + 8u, (ushort)c.V0);
                    c.V0 = mapped.ReadU16(c.S1 + 4u);
                    c.V0 = c.V0 + c.V1;
                }
                mapped.WriteU16(c.S0 + 44u, (ushort)c.V0);
                mapped.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.A0 = 2147942400u;
                c.A0 = mapped.ReadU32(c.A0 - 15764u);
                c.V0 = mapped.ReadU16(c.S1 + 10u);
                c.V1 = mapped.ReadU16(c.A0 + 6u);
                c.V1 = c.V1 + c.V0;
                c.V0 = c.V1;
                mapped.WriteU16(c.S0 + 22u, (ushort)c.V0);
                mapped.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = mapped.ReadU16(c.S1 + 6u);
                c.V0 = c.V0 + c.V1;
                mapped.WriteU16(c.S0 + 46u, (ushort)c.V0);
                mapped.WriteU16(c.S0 + 34u, (ushort)c.V0);
                // Brightness rises by 8 per call while it is below 128, so starting from 0 it
                // stops at 128 after 16 calls. A start value that is not a multiple of 8 can end
                // as high as 135.
                c.V0 = mapped.ReadU8(c.A0 + 140u);
                c.V0 = (c.V0 < 128u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = mapped.ReadU8(c.A0 + 140u);
                    c.V0 = c.V0 + 8u;
                    mapped.WriteU8(c.A0 + 140u, (byte)c.V0);
                }
                c.V0 = 2147942400u;
                c.V0 = mapped.ReadU32(c.V0 - 15764u);
                c.A0 = 2147745792u;
                c.A0 = mapped.ReadU32(c.A0 - 14252u);
                // The angle advances 32 per call and the halfword wraps at 65536.
                c.V1 = mapped.ReadU16(c.V0 + 130u);
                // Bit 1 of a global word picks the quad's +14 halfword: 520 when set, 521 when
                // clear.
                c.A0 = c.A0 & 2u;
                c.V1 = c.V1 + 32u;
                if (c.A0 == 0u)
                {
                    mapped.WriteU16(c.V0 + 130u, (ushort)c.V1);
                }
                else
                {
                    mapped.WriteU16(c.V0 + 130u, (ushort)c.V1);
                    c.V0 = 520u;
                    mapped.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    goto L2;
                }
                c.V0 = 521u;
                mapped.WriteU16(c.S0 + 14u, (ushort)c.V0);
                goto L2;
        // Mode 2 calls TE3_PrimDecreaseBrightness with 7 as its second argument. A zero result
        // writes 8 to +50 and returns 1; any other result returns 0.
        L1:
                c.A1 = 7u;
                c.RA = 0x801c79c8u;
                TE3_PrimDecreaseBrightness(c, m);
                if (c.V0 != 0u)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    mapped.WriteU16(c.S0 + 50u, (ushort)c.V0);
                    c.V0 = 1u;
                    goto L3;
                }
        L2:
                c.V0 = 0u;
        L3:
                c.RA = mapped.ReadU32(c.SP + 24u);
                c.S1 = mapped.ReadU32(c.SP + 20u);
                c.S0 = mapped.ReadU32(c.SP + 16u);
                c.SP = c.SP + 32u;
                return;
            }
        }

#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
        /// <summary>
        /// Projects two sets of four vertices through the entity's rotation and position, passing
        /// each projected quad to the routine at 0x801c7244. It then places spawned children along
        /// the line to a projected point and refreshes a chain of seven trailing quads.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void func_801C79F8(CpuContext c, IMemory m)
        {
            PSMemory mapped = (PSMemory)m;
            {
                c.V0 = 2147942400u;
                c.V0 = mapped.ReadU32(c.V0 - 15764u);
                c.SP = c.SP - 176u;
                mapped.WriteU32(c.SP + 172u, c.RA);
                mapped.WriteU32(c.SP + 168u, c.FP);
                mapped.WriteU32(c.SP + 164u, c.S7);
                mapped.WriteU32(c.SP + 160u, c.S6);
                mapped.WriteU32(c.SP + 156u, c.S5);
                mapped.WriteU32(c.SP + 152u, c.S4);
                mapped.WriteU32(c.SP + 148u, c.S3);
                mapped.WriteU32(c.SP + 144u, c.S2);
                mapped.WriteU32(c.SP + 140u, c.S1);
                mapped.WriteU32(c.SP + 136u, c.S0);
                // Entity x and y are sign-extended and kept at SP+104 and SP+112 as the projection
                // centre. Every later position is computed relative to them.
                c.T0 = (uint)((int)(short)(mapped.ReadU16(c.V0 + 2u)));
                mapped.WriteU32(c.SP + 104u, c.T0);
                c.V0 = (uint)((int)(short)(mapped.ReadU16(c.V0 + 6u)));
                c.A0 = 256u;
                mapped.WriteU32(c.SP + 112u, c.V0);
                c.RA = 0x801c7a48u;
                SoTN_main.SetGeomScreen(c, m);
                c.A0 = mapped.ReadU32(c.SP + 104u);
                c.A1 = mapped.ReadU32(c.SP + 112u);
                c.RA = 0x801c7a58u;
                SoTN_main.SetGeomOffset(c, m);
                // The halfwords at entity+156, +158 and +160 form the rotation vector at SP+40.
                // RotMatrix fills the matrix at SP+64 (S0).
                c.V1 = 2147942400u;
                c.V1 = mapped.ReadU32(c.V1 - 15764u);
                c.V0 = mapped.ReadU16(c.V1 + 156u);
                c.A0 = c.SP + 40u;
                mapped.WriteU16(c.SP + 40u, (ushort)c.V0);
                c.V0 = mapped.ReadU16(c.V1 + 158u);
                c.S0 = c.SP + 64u;
                mapped.WriteU16(c.SP + 42u, (ushort)c.V0);
                c.V0 = mapped.ReadU16(c.V1 + 160u);
                c.A1 = c.S0;
                mapped.WriteU16(c.SP + 44u, (ushort)c.V0);
                c.RA = 0x801c7a8cu;
                SoTN_main.RotMatrix(c, m);
                c.V0 = 2147942400u;
                c.V0 = mapped.ReadU32(c.V0 - 15764u);
                c.V0 = mapped.ReadU16(c.V0 + 20u);
                // When the facing flag is set, the matrix is rotated by 2048, half of a 4096-unit
                // turn, about Y. This mirrors the projection.
                if (c.V0 == 0u)
                {
                    c.S6 = 2u;
                }
                else
                {
                    c.S6 = 2u;
                    c.A0 = 2048u;
                    c.A1 = c.S0;
                    c.RA = 0x801c7ab4u;
                    SoTN_main.RotMatrixY(c, m);
                }
                // Translation (0,0,256) matches the screen distance of 256 set above, so a vertex
                // at model z 0 projects at unit scale.
                c.A0 = c.S0;
                c.A1 = c.SP + 48u;
                c.V0 = 256u;
                mapped.WriteU32(c.SP + 48u, 0u);
                mapped.WriteU32(c.SP + 52u, 0u);
                mapped.WriteU32(c.SP + 56u, c.V0);
                c.RA = 0x801c7ad0u;
                SoTN_main.TransMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 0x801c7ad8u;
                SoTN_main.SetRotMatrix(c, m);
                c.A0 = c.S0;
                c.RA = 0x801c7ae0u;
                SoTN_main.SetTransMatrix(c, m);
                // Four 8-byte vertices start at table +6752. They are projected into corners +8,
                // +20, +32 and +44 of the quad at entity+124. The depth and flag outputs go to
                // SP+96 and SP+100, and their addresses are kept at SP+120 and SP+128 for the
                // second call.
                c.S3 = 2149056512u;
                c.S3 = c.S3 + 6752u;
                c.A0 = c.S3;
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 6760u;
                c.A1 = c.S0;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 6768u;
                c.A2 = c.S1;
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 6776u;
                c.A3 = c.S2;
                c.V0 = 2147942400u;
                c.V0 = mapped.ReadU32(c.V0 - 15764u);
                c.S7 = mapped.ReadU32(c.V0 + 124u);
                c.T0 = c.SP + 96u;
                c.V0 = c.S7 + 8u;
                // Each quad holds 2 in +50 while it is projected and gets 8 after the 0x801c7244
                // call. The second quad, reached through the first quad's +0 link, gets the same
                // treatment.
                mapped.WriteU16(c.S7 + 50u, (ushort)c.S6);
                mapped.WriteU32(c.SP + 16u, c.V0);
                c.V0 = c.S7 + 20u;
                mapped.WriteU32(c.SP + 20u, c.V0);
                c.V0 = c.S7 + 32u;
                mapped.WriteU32(c.SP + 24u, c.V0);
                c.V0 = c.S7 + 44u;
                mapped.WriteU32(c.SP + 120u, c.T0);
                mapped.WriteU32(c.SP + 32u, c.T0);
                c.T0 = c.SP + 100u;
                mapped.WriteU32(c.SP + 28u, c.V0);
                mapped.WriteU32(c.SP + 128u, c.T0);
                mapped.WriteU32(c.SP + 36u, c.T0);
                c.RA = 0x801c7b60u;
                SoTN_main.RotTransPers4(c, m);
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.A3 = c.S2;
                c.V0 = 2147942400u;
                c.V0 = mapped.ReadU32(c.V0 - 15764u);
                c.S5 = 3u;
                c.FP = mapped.ReadU32(c.V0 + 148u);
                c.T0 = 528482304u;
                mapped.WriteU32(c.SP + 16u, c.S7);
                mapped.WriteU32(c.SP + 20u, c.S5);
                mapped.WriteU32(c.SP + 28u, c.T0);
                mapped.WriteU32(c.SP + 24u, c.FP);
                c.RA = 0x801c7b98u;
                // This result feeds the second call through SP+24. The second result becomes the
                // head of the chain walked below.
                Dispatcher.Call(c, m, 0x801c7244u);
                c.FP = c.V0;
                c.S3 = 2149056512u;
                c.S3 = c.S3 + 6784u;
                c.A0 = c.S3;
                c.S2 = 2149056512u;
                c.S2 = c.S2 + 6792u;
                c.A1 = c.S2;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 6800u;
                c.A2 = c.S1;
                c.S4 = 8u;
                c.S0 = 2149056512u;
                c.S0 = c.S0 + 6808u;
                mapped.WriteU16(c.S7 + 50u, (ushort)c.S4);
                c.S7 = mapped.ReadU32(c.S7 + 0u);
                c.A3 = c.S0;
                mapped.WriteU16(c.S7 + 50u, (ushort)c.S6);
                c.T0 = mapped.ReadU32(c.SP + 120u);
                c.V0 = c.S7 + 8u;
                mapped.WriteU32(c.SP + 16u, c.V0);
                c.V0 = c.S7 + 20u;
                mapped.WriteU32(c.SP + 20u, c.V0);
                c.V0 = c.S7 + 32u;
                mapped.WriteU32(c.SP + 24u, c.V0);
                mapped.WriteU32(c.SP + 32u, c.T0);
                c.T0 = mapped.ReadU32(c.SP + 128u);
                c.V0 = c.S7 + 44u;
                mapped.WriteU32(c.SP + 28u, c.V0);
                mapped.WriteU32(c.SP + 36u, c.T0);
                c.RA = 0x801c7c10u;
                SoTN_main.RotTransPers4(c, m);
                c.A0 = c.S3;
                c.A1 = c.S2;
                c.A2 = c.S1;
                c.A3 = c.S0;
                c.T0 = 528482304u;
                mapped.WriteU32(c.SP + 16u, c.S7);
                mapped.WriteU32(c.SP + 20u, c.S5);
                mapped.WriteU32(c.SP + 24u, c.FP);
                mapped.WriteU32(c.SP + 28u, c.T0);
                c.RA = 0x801c7c38u;
                Dispatcher.Call(c, m, 0x801c7244u);
                c.V1 = 2147942400u;
                c.V1 = mapped.ReadU32(c.V1 - 15764u);
                mapped.WriteU16(c.S7 + 50u, (ushort)c.S4);
                // When bit 0x100 of entity+52 is set, every quad of the chain gets 8 in +50 and
                // the routine returns without spawning or printing. A null chain head exits at
                // once.
                c.V1 = mapped.ReadU32(c.V1 + 52u);
                c.V1 = c.V1 & 256u;
                if (c.V1 == 0u)
                {
                    c.FP = c.V0;
                }
                else
                {
                    c.FP = c.V0;
                    if (c.FP == 0u)
                    {
                        c.V0 = 8u;
                        goto L_Exit;
                    }
                    c.V0 = 8u;
                    mapped.WriteU16(c.FP + 50u, (ushort)c.V0);
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.FP = mapped.ReadU32(c.FP + 0u);
                        if (c.FP == 0u) goto L_Exit;
                        mapped.WriteU16(c.FP + 50u, (ushort)c.V0);
                    }
                }
                // Projects the vertex at table +6816. The screen x and y written to the address in
                // A1 are read back as signed halfwords and made relative to the centre (S4, S5).
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6816u;
                c.A2 = mapped.ReadU32(c.SP + 120u);
                c.A3 = mapped.ReadU32(c.SP + 128u);
                c.A1 = 528482304u;
                c.RA = 0x801c7c94u;
                SoTN_main.RotTransPers(c, m);
                c.S4 = 528482304u;
                c.S4 = (uint)((int)(short)(mapped.ReadU16(c.S4 + 0u)));
                c.S5 = 528482304u;
                c.S5 = (uint)((int)(short)(mapped.ReadU16(c.S5 + 2u)));
                c.T0 = mapped.ReadU32(c.SP + 104u);
                c.V1 = 2147942400u;
                c.V1 = mapped.ReadU32(c.V1 - 15764u);
                c.S4 = c.S4 - c.T0;
                c.T0 = mapped.ReadU32(c.SP + 112u);
                c.A0 = c.S4;
                // Adding 7 to a negative value before >> 3 makes the shift round toward zero, so
                // -20 gives -2, not -3. The same pattern adds 3 before >> 2 further down.
                if (((int)(c.S4)) >= 0)
                {
                    c.S5 = c.S5 - c.T0;
                }
                else
                {
                    c.S5 = c.S5 - c.T0;
                    c.A0 = c.S4 + 7u;
                }
                c.V0 = mapped.ReadU16(c.V1 + 20u);
                c.A0 = (uint)(((int)c.A0) >> 3);
                // entity+16 gets x offset / 8, negated when the facing flag is set. entity+18 gets
                // y offset / 8, never negated.
                if (c.V0 == 0u)
                {
                    mapped.WriteU16(c.V1 + 16u, (ushort)c.A0);
                }
                else
                {
                    mapped.WriteU16(c.V1 + 16u, (ushort)c.A0);
                    c.V0 = 0u - c.A0;
                    mapped.WriteU16(c.V1 + 16u, (ushort)c.V0);
                }
                c.V1 = 2147942400u;
                c.V1 = mapped.ReadU32(c.V1 - 15764u);
                if (((int)(c.S5)) >= 0)
                {
                    c.V0 = c.S5;
                }
                else
                {
                    c.V0 = c.S5;
                    c.V0 = c.S5 + 7u;
                }
                c.V0 = (uint)(((int)c.V0) >> 3);
                mapped.WriteU16(c.V1 + 18u, (ushort)c.V0);
                // Loop k = 2..7 in S1, with S2 = k * x offset and S3 = k * y offset. Each child
                // lands at the centre plus k/8 of the offset. For offset (80,-40), k = 2 gives
                // (+20,-10) and k = 7 gives (+70,-35). A null result from the 0x801be768 call
                // skips that child, but k still advances.
                c.S1 = 2u;
                c.S6 = 2148007936u;
                c.S6 = c.S6 - 23544u;
                c.S3 = c.S5 << 1;
                c.S2 = c.S4 << 1;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S6 + 6016u;
                    c.RA = 0x801c7d1cu;
                    Dispatcher.Call(c, m, 0x801be768u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u)
                    {
                        c.A0 = 34u;
                    }
                    else
                    {
                        c.A0 = 34u;
                        c.A1 = c.S0;
                        c.RA = 0x801c7d30u;
                        // The child is created with 34 as its first argument.
                        TE3_CreateEntityFromCurrentEntity(c, m);
                        if (((int)(c.S2)) >= 0)
                        {
                            c.V0 = c.S2;
                        }
                        else
                        {
                            c.V0 = c.S2;
                            c.V0 = c.S2 + 7u;
                        }
                        c.T0 = mapped.ReadU32(c.SP + 104u);
                        c.V0 = (uint)(((int)c.V0) >> 3);
                        c.V0 = c.T0 + c.V0;
                        mapped.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        if (((int)(c.S3)) >= 0)
                        {
                            c.V0 = c.S3;
                        }
                        else
                        {
                            c.V0 = c.S3;
                            c.V0 = c.S3 + 7u;
                        }
                        c.T0 = mapped.ReadU32(c.SP + 112u);
                        c.V0 = (uint)(((int)c.V0) >> 3);
                        c.V0 = c.T0 + c.V0;
                        mapped.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    }
                    c.S3 = c.S3 + c.S5;
                    c.S1 = c.S1 + 1u;
                    c.V0 = ((int)(c.S1) < 8) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    c.S2 = c.S2 + c.S4;
                }
                c.S2 = c.S2 + c.S4;
                c.S7 = c.FP;
                c.S1 = 0u;
                c.A3 = 3u;
                c.A2 = 51u;
                // Six passes: quad k gets colour k*16 on corners 0 and 1 and (k+1)*16 on corners 2
                // and 3, writes 3 to +7 and 51 to +50, and copies all four corner positions from
                // its successor. The walk must run head to tail so each successor is read before
                // it is overwritten. Positions therefore move one quad toward the head per call.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = c.S1 << 4;
                    c.FP = mapped.ReadU32(c.S7 + 0u);
                    c.A0 = c.S1 + 1u;
                    mapped.WriteU8(c.S7 + 7u, (byte)c.A3);
                    mapped.WriteU8(c.S7 + 4u, (byte)c.V0);
                    mapped.WriteU8(c.S7 + 5u, (byte)c.V0);
                    mapped.WriteU8(c.S7 + 6u, (byte)c.V0);
                    c.V0 = mapped.ReadU32(c.S7 + 4u);
                    c.A1 = c.A0 << 4;
                    mapped.WriteU8(c.S7 + 28u, (byte)c.A1);
                    mapped.WriteU8(c.S7 + 29u, (byte)c.A1);
                    mapped.WriteU8(c.S7 + 30u, (byte)c.A1);
                    c.V1 = mapped.ReadU32(c.S7 + 28u);
                    mapped.WriteU32(c.S7 + 16u, c.V0);
                    mapped.WriteU32(c.S7 + 40u, c.V1);
                    c.V0 = mapped.ReadU32(c.FP + 8u);
                    mapped.WriteU32(c.S7 + 8u, c.V0);
                    c.V0 = mapped.ReadU32(c.FP + 20u);
                    mapped.WriteU32(c.S7 + 20u, c.V0);
                    c.V0 = mapped.ReadU32(c.FP + 32u);
                    mapped.WriteU32(c.S7 + 32u, c.V0);
                    c.V0 = mapped.ReadU32(c.FP + 44u);
                    c.S1 = c.A0;
                    mapped.WriteU16(c.S7 + 50u, (ushort)c.A2);
                    mapped.WriteU32(c.S7 + 44u, c.V0);
                    c.V0 = ((int)(c.S1) < 6) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    c.S7 = c.FP;
                }
                // The seventh quad gets colours 96 and 112, and its top corners take its old
                // bottom corners. Its new bottom corners sit at 1/4 and 7/8 of the offset from the
                // centre; for offset (80,-40) that is (+20,-10) and (+70,-35).
                c.S7 = c.FP;
                c.V0 = 3u;
                mapped.WriteU8(c.S7 + 7u, (byte)c.V0);
                c.V0 = c.S1 + 1u;
                c.V0 = c.V0 << 4;
                mapped.WriteU8(c.S7 + 4u, (byte)c.A1);
                mapped.WriteU8(c.S7 + 5u, (byte)c.A1);
                mapped.WriteU8(c.S7 + 6u, (byte)c.A1);
                mapped.WriteU8(c.S7 + 28u, (byte)c.V0);
                mapped.WriteU8(c.S7 + 29u, (byte)c.V0);
                mapped.WriteU8(c.S7 + 30u, (byte)c.V0);
                c.V0 = mapped.ReadU32(c.S7 + 4u);
                c.V1 = mapped.ReadU32(c.S7 + 28u);
                c.A0 = mapped.ReadU32(c.S7 + 32u);
                c.A1 = mapped.ReadU32(c.S7 + 44u);
                c.A2 = c.S4;
                mapped.WriteU32(c.S7 + 16u, c.V0);
                mapped.WriteU32(c.S7 + 40u, c.V1);
                mapped.WriteU32(c.S7 + 8u, c.A0);
                if (((int)(c.S4)) >= 0)
                {
                    mapped.WriteU32(c.S7 + 20u, c.A1);
                }
                else
                {
                    mapped.WriteU32(c.S7 + 20u, c.A1);
                    c.A2 = c.S4 + 3u;
                }
                c.T0 = mapped.ReadU32(c.SP + 104u);
                c.V0 = (uint)(((int)c.A2) >> 2);
                c.V0 = c.T0 + c.V0;
                mapped.WriteU16(c.S7 + 32u, (ushort)c.V0);
                if (((int)(c.S5)) >= 0)
                {
                    c.V0 = c.S5;
                }
                else
                {
                    c.V0 = c.S5;
                    c.V0 = c.S5 + 3u;
                }
                c.T0 = mapped.ReadU32(c.SP + 112u);
                c.V0 = (uint)(((int)c.V0) >> 2);
                c.V0 = c.T0 + c.V0;
                mapped.WriteU16(c.S7 + 34u, (ushort)c.V0);
                c.T0 = mapped.ReadU32(c.SP + 104u);
                c.V0 = c.S4;
                if (((int)(c.S4)) >= 0)
                {
                    c.A0 = c.T0 + c.S4;
                }
                else
                {
                    c.A0 = c.T0 + c.S4;
                    c.V0 = c.S4 + 7u;
                }
                c.V0 = (uint)(((int)c.V0) >> 3);
                c.V0 = c.A0 - c.V0;
                mapped.WriteU16(c.S7 + 44u, (ushort)c.V0);
                c.T0 = mapped.ReadU32(c.SP + 112u);
                c.V0 = c.S5;
                if (((int)(c.V0)) >= 0)
                {
                    c.A1 = c.T0 + c.V0;
                }
                else
                {
                    c.A1 = c.T0 + c.V0;
                    c.V0 = c.V0 + 7u;
                }
                c.V0 = (uint)(((int)c.V0) >> 3);
                c.V0 = c.A1 - c.V0;
                mapped.WriteU16(c.S7 + 46u, (ushort)c.V0);
                c.V0 = 51u;
                mapped.WriteU16(c.S7 + 50u, (ushort)c.V0);
                // Every quad past the seventh gets 8 in +50. S4 counts those quads and FntPrint
                // receives the count, which is 0 when the chain ends at the seventh.
                c.S7 = mapped.ReadU32(c.S7 + 0u);
                if (c.S7 == 0u)
                {
                    c.S4 = 0u;
                }
                else
                {
                    c.S4 = 0u;
                    c.V0 = 8u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        mapped.WriteU16(c.S7 + 50u, (ushort)c.V0);
                        c.S7 = mapped.ReadU32(c.S7 + 0u);
                        if (c.S7 == 0u) break;
                        c.S4 = c.S4 + 1u;
                    }
                    c.S4 = c.S4 + 1u;
                }
                c.A0 = 2149318656u;
                c.A0 = c.A0 - 28224u;
                c.A1 = c.S4;
                c.RA = 0x801c7f08u;
                SoTN_main.FntPrint(c, m);
        L_Exit:
                c.RA = mapped.ReadU32(c.SP + 172u);
                c.FP = mapped.ReadU32(c.SP + 168u);
                c.S7 = mapped.ReadU32(c.SP + 164u);
                c.S6 = mapped.ReadU32(c.SP + 160u);
                c.S5 = mapped.ReadU32(c.SP + 156u);
                c.S4 = mapped.ReadU32(c.SP + 152u);
                c.S3 = mapped.ReadU32(c.SP + 148u);
                c.S2 = mapped.ReadU32(c.SP + 144u);
                c.S1 = mapped.ReadU32(c.SP + 140u);
                c.S0 = mapped.ReadU32(c.SP + 136u);
                c.SP = c.SP + 176u;
                return;
            }
        }
#endif

        /// <summary>
        /// A0 points at three target halfwords. For each, target minus the current value at
        /// entity+156..160 is stored at +164..168, and the current values are copied to +172..176.
        /// These are the halfwords func_801C79F8 uses as its rotation vector. Differences wrap to
        /// 16 bits: current 100 and target 40 store 0xFFC4 (-60).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void TE3_InitPositionLerp(CpuContext c, IMemory m)
        {
            PSMemory mapped = (PSMemory)m;
            {
                c.V1 = 2147942400u;
                c.V1 = mapped.ReadU32(c.V1 - 15764u);
                c.V0 = mapped.ReadU16(c.A0 + 0u);
                c.A1 = mapped.ReadU16(c.V1 + 156u);
                c.A2 = mapped.ReadU16(c.V1 + 156u);
                c.V0 = c.V0 - c.A1;
                mapped.WriteU16(c.V1 + 164u, (ushort)c.V0);
                c.V0 = mapped.ReadU16(c.A0 + 2u);
                c.A1 = mapped.ReadU16(c.V1 + 158u);
                c.A3 = mapped.ReadU16(c.V1 + 160u);
                c.V0 = c.V0 - c.A1;
                mapped.WriteU16(c.V1 + 166u, (ushort)c.V0);
                c.V0 = mapped.ReadU16(c.A0 + 4u);
                c.A0 = mapped.ReadU16(c.V1 + 158u);
                c.A1 = mapped.ReadU16(c.V1 + 160u);
                mapped.WriteU16(c.V1 + 172u, (ushort)c.A2);
                c.V0 = c.V0 - c.A3;
                mapped.WriteU16(c.V1 + 174u, (ushort)c.A0);
                mapped.WriteU16(c.V1 + 176u, (ushort)c.A1);
                mapped.WriteU16(c.V1 + 168u, (ushort)c.V0);
                return;
            }
        }
    }
}
