/*
 * Runs one frame of behaviour for the entity whose base address arrives in A0, and keeps that
 * address in S2 for the whole call. Two preamble checks may first call func_801CE23C with 10 or
 * 11. After that, the u16 at +44, if it is below 12, indexes a table of handler addresses. The
 * chosen handler runs a small sub-phase machine driven by the u16 at +46, a frame countdown at
 * +128 and the 32-bit pair at +8/+12. Most handlers do one-time setup when +46 is at its start
 * value, then call RNO4_AnimateEntity every frame and end by calling func_801CE23C with a
 * case-specific number. Several handlers aim at a point built from the global signed halfwords at
 * 2147942400 + 13274 and + 13278, using ratan2, rcos and rsin.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno4
{
    /// <summary>
    /// The method behaves as a MIPS-style routine. Arguments and results pass through CpuContext
    /// registers (A0 in, V0 back from callees). RA is loaded before each call, and memory is
    /// reached through the PSMemory view of m. S2 holds the entity base for the whole body, which
    /// is why it is saved first and reloaded last.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO4_EntityImp(CpuContext c, IMemory m)
    {
        // The double cast through object only succeeds when m really is a PSMemory. Any other
        // IMemory implementation makes this line throw InvalidCastException before any register is
        // touched.
        var im = (PSMemory)(object)m;
        // Reserves a 48-byte frame. RA and S0 to S4 are stored at offsets 24 to 44 and reloaded
        // from the same slots at L27, so the caller gets back the register values it passed in.
        c.SP = (uint)(c.SP - 48u);
        im.WriteU32((uint)(c.SP + 32u), (uint)c.S2);
        // From here on every entity field is addressed as S2 plus an offset. Nothing reloads S2
        // until the epilogue, so the code relies on it surviving every call below.
        c.S2 = c.A0;
        im.WriteU32((uint)(c.SP + 44u), (uint)c.RA);
        im.WriteU32((uint)(c.SP + 40u), (uint)c.S4);
        im.WriteU32((uint)(c.SP + 36u), (uint)c.S3);
        im.WriteU32((uint)(c.SP + 28u), (uint)c.S1);
        im.WriteU32((uint)(c.SP + 24u), (uint)c.S0);
        // First preamble check: if either of the two low bits of the byte at +72 is set and the
        // case number at +44 is below 10, func_801CE23C is called with 10. For example, byte 0x02
        // with case 4 triggers the call; byte 0x04 does not.
        c.V0 = (uint)im.ReadU8((uint)(c.S2 + 72u));
        c.V0 = (uint)(c.V0 & 3u);
        if (c.V0 != 0u) {
            c.V0 = (uint)im.ReadU16((uint)(c.S2 + 44u));
            c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
            if (c.V0 != 0u) {
                c.A0 = (uint)(10u);
                // RA gets a fixed return-address value before each call, so callees see the
                // register contents they expect. The real value is restored from the frame at the
                // end.
                c.RA = (uint)(2149430592u);
                func_801CE23C(c, m);
            }
        }
        // Second preamble check: when bit 256 of the word at +52 is set and +44 is not already 11,
        // func_801CE23C is called with 11. When +44 equals 11, control jumps straight to L0 with
        // V1 still holding it and skips the re-read.
        c.V0 = im.ReadU32((uint)(c.S2 + 52u));
        c.V0 = (uint)(c.V0 & 256u);
        if (c.V0 == 0u) {
            c.V0 = 11u;
        } else {
            c.V0 = 11u;
            c.V1 = (uint)im.ReadU16((uint)(c.S2 + 44u));
            if (c.V1 == c.V0) {
                c.V0 = (uint)(c.V1 < 12u ? 1 : 0);
                goto L0;
            }
            c.V0 = (uint)(c.V1 < 12u ? 1 : 0);
            c.A0 = 11u;
            c.RA = 2149430636u;
            func_801CE23C(c, m);
        }
        // Reads +44 again after the possible calls above, so the table lookup uses whatever value
        // those calls left behind.
        c.V1 = (uint)im.ReadU16((uint)(c.S2 + 44u));
        c.V0 = (uint)(c.V1 < 12u ? 1 : 0);
        L0: ;
        // A case number of 12 or more selects no handler. Control falls straight through to L27
        // with nothing else changed.
        if (c.V0 == 0u) {
            c.V0 = (uint)(c.V1 << 2);
        } else {
            c.V0 = (uint)(c.V1 << 2);
            // Reads the handler word at 2149318656 + 18500 + 4 × case; case 3, for example, reads
            // offset 18512. The word is then matched against ten known handler addresses.
            c.At = (uint)(2149318656u);
            c.At = (uint)(c.At + c.V0);
            c.V0 = im.ReadU32((uint)(c.At + 18500u));
            {
                uint _jt0A = (uint)(c.V0);
                if (_jt0A == (uint)(2149430680u)) goto L1;
                if (_jt0A == (uint)(2149430712u)) goto L2;
                if (_jt0A == (uint)(2149430756u)) goto L3;
                if (_jt0A == (uint)(2149431220u)) goto L4;
                if (_jt0A == (uint)(2149431408u)) goto L5;
                if (_jt0A == (uint)(2149431956u)) goto L10;
                if (_jt0A == (uint)(2149432604u)) goto L16;
                if (_jt0A == (uint)(2149433084u)) goto L20;
                if (_jt0A == (uint)(2149433472u)) goto L25;
                if (_jt0A == (uint)(2149433676u)) goto L27;
            }
            // Any table word outside the ten matched addresses is passed to Dispatcher.Call, and
            // the method returns right after that call.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
            // Handler L1 calls RNO4_InitializeEntity with the address 2149056512 + 3116, then
            // calls func_801CE23C with 2, then exits.
            L1: ;
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 3116u);
            c.RA = (uint)(2149430696u);
            RNO4_InitializeEntity(c, m);
            c.A0 = (uint)(2u);
            c.RA = (uint)(2149430704u);
            func_801CE23C(c, m);
            goto L27;
            L2: ;
            // Handler L2 animates with A0 = 2149056512 + 11128, the same argument every other
            // handler passes to RNO4_AnimateEntity.
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149430728u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149430736u);
            RNO4_GetDistanceToPlayerX(c, m);
            // The signed comparison means any negative result from RNO4_GetDistanceToPlayerX also
            // counts as below 128 and reaches L24.
            c.V0 = (uint)((int)(c.V0) < 128 ? 1 : 0);
            if (c.V0 != 0u) {
                goto L24;
            }
            goto L27;
            L3: ;
            // Handler L3, setup: only while sub-phase +46 is zero, the countdown +128 is set to
            // 192 and +46 is incremented. This means the setup runs once per entry into the case.
            c.V0 = im.ReadU16((uint)(c.S2 + 46u));
            if (c.V0 != 0u) {
                c.V1 = 192u;
            } else {
                c.V1 = 192u;
                c.V0 = im.ReadU16((uint)(c.S2 + 46u));
                im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1 & 0xFFFF));
                c.V0 = (uint)(c.V0 + 1u);
                im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            }
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149430804u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149430812u);
            // Calls the routine at fixed address 2149374384 through the runtime dispatcher. The
            // same call follows RNO4_AnimateEntity in every handler except L1, L2 and L16.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            c.RA = (uint)(2149430820u);
            RNO4_GetSideToPlayer(c, m);
            // The low bit of the RNO4_GetSideToPlayer result becomes the flag at +20. The signed
            // halfword at +138 is the angle fed to rcos and rsin to place an offset point. S3 is
            // overwritten further down before its last use.
            c.S0 = (uint)((short)im.ReadU16((uint)(c.S2 + 138u)));
            c.S3 = (uint)(c.V0 & 1u);
            im.WriteU16((uint)(c.S2 + 20u), (ushort)(c.S3 & 0xFFFF));
            c.A0 = c.S0;
            c.RA = (uint)(2149430840u);
            SoTN_main.rcos(c, m);
            // V1 = ((V0 × 4 + V0) × 16) >> 12, which is 80 × V0 / 4096 rounded toward minus
            // infinity. A result of 4096 gives 80, and -2048 gives -40.
            c.V1 = (uint)(c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 4);
            c.S1 = (uint)(((int)c.V1) >> 12);
            c.A0 = c.S0;
            c.RA = (uint)(2149430864u);
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(c.V0 << 2);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 4);
            c.S0 = (uint)(((int)c.V1) >> 12);
            // Forces the second offset to zero or below. A scaled value of 40 becomes -40, while
            // -25 is kept as is.
            if ((((int)(c.S0)) > 0)) {
                c.S0 = (uint)((0 - c.S0));
            }
            // The target is the two global halfwords shifted by S1 and S0. Subtracting the
            // entity's +2 and +6 halfwords gives the two differences for ratan2: the +6 difference
            // goes in A0 and the +2 difference in A1.
            c.V0 = (uint)(2147942400u);
            c.V0 = (uint)(short)im.ReadU16((uint)(c.V0 + 13274u));
            c.V1 = (uint)(2147942400u);
            c.V1 = (uint)(short)im.ReadU16((uint)(c.V1 + 13278u));
            c.A0 = (uint)(short)im.ReadU16((uint)(c.S2 + 6u));
            c.A1 = (uint)(short)im.ReadU16((uint)(c.S2 + 2u));
            c.S1 = (uint)(c.S1 + c.V0);
            c.S0 = (uint)(c.S0 + c.V1);
            c.A0 = (uint)(c.S0 - c.A0);
            c.A1 = (uint)(c.S1 - c.A1);
            c.RA = (uint)(2149430936u);
            SoTN_main.ratan2(c, m);
            // Keeps only the low 16 bits of the ratan2 result as a signed value (0xFFFF becomes
            // -1) and holds it in S0 across both trig calls.
            c.S0 = (uint)(c.V0 << 16);
            c.S0 = (uint)(((int)c.S0) >> 16);
            c.A0 = c.S0;
            c.RA = (uint)(2149430952u);
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // Shifting left by 16 and then arithmetically right by 12 sign-extends the low
            // halfword of the rcos result and multiplies it by 16. So 4096 stores 65536 at +8 and
            // -4096 stores -65536. The rsin result goes to +12 the same way.
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)(((int)c.V0) >> 12);
            im.WriteU32((uint)(c.S2 + 8u), (uint)c.V0);
            c.RA = (uint)(2149430972u);
            SoTN_main.rsin(c, m);
            c.V0 = (uint)(c.V0 << 16);
            c.V1 = im.ReadU16((uint)(c.S2 + 138u));
            c.V0 = (uint)(((int)c.V0) >> 12);
            im.WriteU32((uint)(c.S2 + 12u), (uint)c.V0);
            c.V0 = (uint)(short)im.ReadU16((uint)(c.S2 + 2u));
            // +138 grows by 8 per frame and wraps within 16 bits, so the offset point computed
            // above moves slightly every frame.
            c.V1 = (uint)(c.V1 + 8u);
            im.WriteU16((uint)(c.S2 + 138u), (ushort)(c.V1 & 0xFFFF));
            // Recomputes plain differences from the global point: S1 = global 13274 minus +2, and
            // S0 = global 13278 minus +6. S3 now takes the unsigned halfword at 13292.
            c.V1 = (uint)(2147942400u);
            c.V1 = (uint)(short)im.ReadU16((uint)(c.V1 + 13274u));
            c.S3 = (uint)(2147942400u);
            c.S3 = (uint)im.ReadU16((uint)(c.S3 + 13292u));
            c.A0 = (uint)(2147942400u);
            c.A0 = (uint)(short)im.ReadU16((uint)(c.A0 + 13278u));
            c.S1 = (uint)(c.V1 - c.V0);
            c.V0 = (uint)(short)im.ReadU16((uint)(c.S2 + 6u));
            c.V1 = im.ReadU16((uint)(c.S2 + 20u));
            // The two closeness checks below run only when that halfword at 13292 differs from the
            // +20 flag written this frame.
            if (c.S3 == c.V1) {
                c.S0 = (uint)(c.A0 - c.V0);
            } else {
                c.S0 = (uint)(c.A0 - c.V0);
                // When bit 1024 of the global word at 12076 is set, |S1| below 64 together with
                // |S0| below 32 calls func_801CE23C with 8. For example, S1 = -50 and S0 = 20
                // qualify; S1 = 64 does not.
                c.S4 = (uint)(2147942400u);
                c.S4 = im.ReadU32((uint)(c.S4 + 12076u));
                c.V0 = (uint)(c.S4 & 1024u);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(c.S4 & 6144u);
                } else {
                    c.V0 = (uint)(c.S4 & 6144u);
                    if ((((int)c.S1) >= 0)) {
                        c.V0 = (uint)(c.S1);
                    } else {
                        c.V0 = (uint)(c.S1);
                        c.V0 = (uint)(0 - c.V0);
                    }
                    c.V0 = (uint)((int)(c.V0) < 64 ? 1 : 0);
                    if (c.V0 == 0u) {
                        c.V0 = (uint)(c.S4 & 6144u);
                    } else {
                        c.V0 = (uint)(c.S4 & 6144u);
                        if ((((int)c.S0) >= 0)) {
                            c.V0 = (uint)(c.S0);
                        } else {
                            c.V0 = (uint)(c.S0);
                            c.V0 = (uint)(0 - c.V0);
                        }
                        c.V0 = (uint)((int)(c.V0) < 32 ? 1 : 0);
                        if (c.V0 == 0u) {
                            c.V0 = (uint)(c.S4 & 6144u);
                        } else {
                            c.V0 = (uint)(c.S4 & 6144u);
                            c.A0 = (uint)(8u);
                            c.RA = (uint)(2149431128u);
                            func_801CE23C(c, m);
                            c.V0 = (uint)(c.S4 & 6144u);
                        }
                    }
                }
                // When any of the bits in 6144 of that word is set, S0 + 12 is compared unsigned
                // against 80, which accepts S0 only from -12 to 67. S0 = -12 gives 0 and calls
                // func_801CE23C with 9, while S0 = -13 wraps to a huge value and fails.
                if (c.V0 == 0u) {
                    c.S0 = (uint)(c.S0 + 12u);
                } else {
                    c.S0 = (uint)(c.S0 + 12u);
                    c.V0 = (uint)(c.S0 < 80u ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.A0 = (uint)(9u);
                        c.RA = (uint)(2149431160u);
                        func_801CE23C(c, m);
                    }
                }
            }
            // Counts down +128. The shift by 16 tests only the halfword just written. When it
            // reaches zero, a +20 equal to S3 (the halfword at 13292) goes to L14, which calls
            // func_801CE23C with 5; otherwise func_801CE23C is called with 4.
            c.V0 = im.ReadU16((uint)(c.S2 + 128u));
            c.V0 = (uint)(c.V0 - 1u);
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0u) goto L27;
            c.V0 = im.ReadU16((uint)(c.S2 + 20u));
            if (c.V0 == c.S3) goto L14;
            c.A0 = (uint)(4u);
            c.RA = (uint)(2149431212u);
            func_801CE23C(c, m);
            goto L27;
            L4: ;
            // Handler L4 setup, on sub-phase 0: the side bit goes to +20, and +8 becomes 524288
            // for side 1 or -524288 (4294443008) for side 0. If +44 is 9, +8 is cleared instead
            // and +12 is set to -262144 (4294705152). The countdown is set to 32.
            c.V0 = im.ReadU16((uint)(c.S2 + 46u));
            if (c.V0 == 0u) {
                c.RA = (uint)(2149431244u);
                RNO4_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1u);
                im.WriteU16((uint)(c.S2 + 20u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = im.ReadU16((uint)(c.S2 + 20u));
                if (c.V0 != 0u) {
                    c.V0 = (uint)(524288u);
                } else {
                    c.V0 = (uint)(524288u);
                    c.V0 = (uint)(4294443008u);
                }
                im.WriteU32((uint)(c.S2 + 8u), (uint)c.V0);
                c.V1 = im.ReadU16((uint)(c.S2 + 44u));
                c.V0 = (uint)(9u);
                if (c.V1 != c.V0) {
                    c.V0 = (uint)(4294705152u);
                } else {
                    c.V0 = (uint)(4294705152u);
                    im.WriteU32((uint)(c.S2 + 8u), (uint)(0u));
                    im.WriteU32((uint)(c.S2 + 12u), (uint)c.V0);
                }
                c.V0 = im.ReadU16((uint)(c.S2 + 46u));
                c.V1 = (uint)(32u);
                im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1 & 0xFFFF));
                c.V0 = (uint)(c.V0 + 1u);
                im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            }
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149431336u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149431344u);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            // Each frame +8 loses an eighth and +12 a sixteenth. The arithmetic shifts make
            // negative values shrink toward zero as well; 524288, for example, becomes 458752
            // after one frame. When the 32-frame countdown runs out, control reaches L24.
            c.V0 = im.ReadU32((uint)(c.S2 + 8u));
            c.V1 = im.ReadU32((uint)(c.S2 + 12u));
            c.A0 = (uint)(((int)c.V0) >> 3);
            c.V0 = (uint)(c.V0 - c.A0);
            c.A0 = (uint)(((int)c.V1) >> 4);
            im.WriteU32((uint)(c.S2 + 8u), (uint)c.V0);
            c.V0 = im.ReadU16((uint)(c.S2 + 128u));
            c.V1 = (uint)(c.V1 - c.A0);
            im.WriteU32((uint)(c.S2 + 12u), (uint)c.V1);
            c.V0 = (uint)(c.V0 - 1u);
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0u) goto L27;
            goto L24;
            L5: ;
            // Handler L5 runs sub-phases 0 and 1 through the aiming code and sub-phase 2 at L9.
            // Any other sub-phase exits at once.
            c.V1 = im.ReadU16((uint)(c.S2 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L27;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto L27;
                    }
                    goto L9;
                }
                // Sub-phase 0 aims at the global point, measured from 24 past the entity's +6
                // value. So A0 = global 13278 − (+6 + 24) and A1 = global 13274 − (+2).
                c.A0 = (uint)(short)im.ReadU16((uint)(c.S2 + 6u));
                c.V1 = (uint)(2147942400u);
                c.V1 = (uint)(short)im.ReadU16((uint)(c.V1 + 13274u));
                c.V0 = (uint)(2147942400u);
                c.V0 = (uint)(short)im.ReadU16((uint)(c.V0 + 13278u));
                c.A1 = (uint)(short)im.ReadU16((uint)(c.S2 + 2u));
                c.A0 = (uint)(c.A0 + 24u);
                c.A0 = (uint)(c.V0 - c.A0);
                c.A1 = (uint)(c.V1 - c.A1);
                c.RA = (uint)(2149431508u);
                SoTN_main.ratan2(c, m);
                c.S0 = (uint)(c.V0 << 16);
                c.S0 = (uint)(((int)c.S0) >> 16);
                c.A0 = c.S0;
                c.RA = (uint)(2149431524u);
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                // V1 = ((V0 × 3 × 4 − V0) << 14) >> 12, which is 44 × V0 while the product fits
                // after the left shift. An rcos result of 4096 stores 180224 at +8.
                c.V1 = (uint)(c.V0 << 1);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)(c.V1 << 2);
                c.V1 = (uint)(c.V1 - c.V0);
                c.V1 = (uint)(c.V1 << 14);
                c.V1 = (uint)(((int)c.V1) >> 12);
                im.WriteU32((uint)(c.S2 + 8u), (uint)c.V1);
                c.RA = (uint)(2149431560u);
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(c.V0 << 1);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)(c.V1 << 2);
                c.V1 = (uint)(c.V1 - c.V0);
                c.V1 = (uint)(c.V1 << 14);
                c.V1 = (uint)(((int)c.V1) >> 12);
                im.WriteU32((uint)(c.S2 + 12u), (uint)c.V1);
                // The countdown starts at 80. +20 records the direction: 0 when +8 is positive, 1
                // when it is zero or negative. The sub-phase then moves to 1.
                c.V1 = im.ReadU32((uint)(c.S2 + 8u));
                c.V0 = 80u;
                if ((((int)c.V1) <= 0)) {
                    im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
                } else {
                    im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
                    im.WriteU16((uint)(c.S2 + 20u), (ushort)(0));
                    goto L6;
                }
                c.V0 = 1u;
                im.WriteU16((uint)(c.S2 + 20u), (ushort)(c.V0 & 0xFFFF));
                L6: ;
                c.V0 = im.ReadU16((uint)(c.S2 + 46u));
                c.V0 = (uint)(c.V0 + 1u);
                im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            }
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149431652u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149431660u);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            // Each frame of sub-phases 0 and 1 measures the same offsets again (S1 horizontal, S0
            // vertical with the +24 shift) and folds in the direction of travel. With +8 positive,
            // S1 becomes 4 − S1; otherwise it becomes S1 + 4. With +12 positive, S0 is negated.
            c.A0 = (uint)(2147942400u);
            c.A0 = (uint)(short)im.ReadU16((uint)(c.A0 + 13274u));
            c.V1 = (uint)(short)im.ReadU16((uint)(c.S2 + 2u));
            c.V0 = (uint)(short)im.ReadU16((uint)(c.S2 + 6u));
            c.S1 = (uint)(c.A0 - c.V1);
            c.V0 = (uint)(c.V0 + 24u);
            c.V1 = (uint)(2147942400u);
            c.V1 = (uint)(short)im.ReadU16((uint)(c.V1 + 13278u));
            c.A0 = im.ReadU32((uint)(c.S2 + 8u));
            if ((((int)c.A0) <= 0)) {
                c.S0 = (uint)(c.V1 - c.V0);
            } else {
                c.S0 = (uint)(c.V1 - c.V0);
                c.S1 = (uint)(c.S1 - 4u);
                c.S1 = (uint)(0 - c.S1);
                goto L7;
            }
            c.S1 = (uint)(c.S1 + 4u);
            L7: ;
            c.V0 = im.ReadU32((uint)(c.S2 + 12u));
            if ((((int)c.V0) > 0)) {
                c.S0 = (uint)(0 - c.S0);
            }
            // With a nonzero signed countdown, either adjusted offset of 33 or more resets the
            // countdown to 64 and advances the sub-phase to 2. When both are 32 or less, the
            // countdown is left as it is.
            c.V0 = (uint)(short)im.ReadU16((uint)(c.S2 + 128u));
            if (c.V0 == 0u) {
                c.V1 = (uint)(c.V0);
            } else {
                c.V1 = (uint)(c.V0);
                c.V0 = (uint)((int)(c.S1) < 33 ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V1 = (uint)(64u);
                } else {
                    c.V1 = (uint)(64u);
                    c.V0 = (uint)((int)(c.S0) < 33 ? 1 : 0);
                    if (c.V0 != 0u) {
                        goto L8;
                    }
                }
                c.V0 = im.ReadU16((uint)(c.S2 + 46u));
                im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1 & 0xFFFF));
                c.V0 = (uint)(c.V0 + 1u);
                im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
                goto L8;
            }
            c.V0 = (uint)(c.V1 - 1u);
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
            L8: ;
            // Takes absolute values and calls func_801CE23C with 6 only when |S0| is below 6 and
            // |S1| is below 4. For example, S0 = -5 with S1 = 3 qualifies, but S1 = 4 does not.
            if ((((int)c.S0) < 0)) {
                c.S0 = (uint)(0 - c.S0);
            }
            if ((((int)c.S1) >= 0)) {
                c.V0 = (uint)((int)(c.S0) < 6 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)(c.S0) < 6 ? 1 : 0);
                c.S1 = (uint)(0 - c.S1);
            }
            if (c.V0 == 0u) {
                c.V0 = (uint)((int)(c.S1) < 4 ? 1 : 0);
                goto L27;
            }
            c.V0 = (uint)((int)(c.S1) < 4 ? 1 : 0);
            if (c.V0 == 0u) goto L27;
            c.A0 = (uint)(6u);
            c.RA = (uint)(2149431860u);
            func_801CE23C(c, m);
            goto L27;
            L9: ;
            // Sub-phase 2 of L5: +8 and +12 both lose a sixteenth each frame. When the countdown
            // runs out, control reaches L24.
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149431884u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149431892u);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            c.V0 = im.ReadU32((uint)(c.S2 + 8u));
            c.V1 = im.ReadU32((uint)(c.S2 + 12u));
            c.A0 = (uint)(((int)c.V0) >> 4);
            c.V0 = (uint)(c.V0 - c.A0);
            c.A0 = (uint)(((int)c.V1) >> 4);
            im.WriteU32((uint)(c.S2 + 8u), (uint)c.V0);
            c.V0 = im.ReadU16((uint)(c.S2 + 128u));
            c.V1 = (uint)(c.V1 - c.A0);
            im.WriteU32((uint)(c.S2 + 12u), (uint)c.V1);
            c.V0 = (uint)(c.V0 - 1u);
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0u) goto L27;
            goto L24;
            L10: ;
            // Handler L10 has four sub-phases. Sub-phase 0 aims, 1 tracks, 2 aims at a point off
            // to one side, and 3 tracks again.
            c.V1 = im.ReadU16((uint)(c.S2 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L27;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L11;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L27;
                    }
                    goto L13;
                }
                // Sub-phase 0 aims at the global point with 80 taken off its 13278 coordinate. It
                // stores 44 × rcos and 44 × rsin of the angle in +8 and +12, sets the countdown to
                // 512, and advances.
                c.V0 = (uint)(2147942400u);
                c.V0 = (uint)(short)im.ReadU16((uint)(c.V0 + 13278u));
                c.S1 = (uint)(2147942400u);
                c.S1 = (uint)(short)im.ReadU16((uint)(c.S1 + 13274u));
                c.A0 = (uint)(short)im.ReadU16((uint)(c.S2 + 6u));
                c.A1 = (uint)(short)im.ReadU16((uint)(c.S2 + 2u));
                c.S0 = (uint)(c.V0 - 80u);
                c.A0 = (uint)(c.S0 - c.A0);
                c.A1 = (uint)(c.S1 - c.A1);
                c.RA = (uint)(2149432064u);
                SoTN_main.ratan2(c, m);
                c.S0 = (uint)(c.V0 << 16);
                c.S0 = (uint)(((int)c.S0) >> 16);
                c.A0 = c.S0;
                c.RA = (uint)(2149432080u);
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = (uint)(c.V0 << 1);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)(c.V1 << 2);
                c.V1 = (uint)(c.V1 - c.V0);
                c.V1 = (uint)(c.V1 << 14);
                c.V1 = (uint)(((int)c.V1) >> 12);
                im.WriteU32((uint)(c.S2 + 8u), (uint)c.V1);
                c.RA = (uint)(2149432116u);
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(c.V0 << 1);
                c.V1 = (uint)(c.V1 + c.V0);
                c.V1 = (uint)(c.V1 << 2);
                c.V1 = (uint)(c.V1 - c.V0);
                c.V1 = (uint)(c.V1 << 14);
                c.V0 = im.ReadU16((uint)(c.S2 + 46u));
                c.V1 = (uint)(((int)c.V1) >> 12);
                im.WriteU32((uint)(c.S2 + 12u), (uint)c.V1);
                c.V1 = 512u;
                im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1 & 0xFFFF));
                c.V0 = (uint)(c.V0 + 1u);
                im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            }
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149432180u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149432188u);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            // S1 is the horizontal gap (global 13274 minus +2), negated when +20 is zero. Once S1
            // is positive, L21 just advances the sub-phase and the countdown is left alone.
            c.V0 = (uint)(2147942400u);
            c.V0 = (uint)(short)im.ReadU16((uint)(c.V0 + 13274u));
            c.V1 = (uint)(short)im.ReadU16((uint)(c.S2 + 2u));
            c.A0 = (uint)im.ReadU16((uint)(c.S2 + 20u));
            if (c.A0 != 0u) {
                c.S1 = (uint)(c.V0 - c.V1);
            } else {
                c.S1 = (uint)(c.V0 - c.V1);
                c.S1 = (uint)(0 - c.S1);
            }
            if ((((int)c.S1) > 0)) goto L21;
            // Otherwise the countdown drops by one. Whenever its signed value is a multiple of 16,
            // the sub-phase steps back one, so the next frame repeats that sub-phase's setup;
            // going from 497 to 496, for example, sends sub-phase 1 back to 0, which reloads 512.
            // A countdown of zero goes to L24.
            c.V0 = im.ReadU16((uint)(c.S2 + 128u));
            c.V0 = (uint)(c.V0 - 1u);
            c.V1 = (uint)(c.V0 << 16);
            c.S3 = (uint)(((int)c.V1) >> 16);
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)(c.S3 & 15u);
            if (c.V0 == 0u) {
                c.V0 = im.ReadU16((uint)(c.S2 + 46u));
                c.V0 = (uint)(c.V0 - 1u);
                im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            }
            if (c.S3 != 0u) goto L27;
            goto L24;
            L11: ;
            // Sub-phase 2 aims 64 units to one side of the global point: minus 64 when +20 is
            // nonzero, plus 64 when it is zero. The target also sits 24 less on the 13278 axis.
            // The sub-phase then advances to 3 without resetting the countdown.
            c.S1 = (uint)(2147942400u);
            c.S1 = (uint)(short)im.ReadU16((uint)(c.S1 + 13274u));
            c.V0 = (uint)(2147942400u);
            c.V0 = (uint)(short)im.ReadU16((uint)(c.V0 + 13278u));
            c.V1 = im.ReadU16((uint)(c.S2 + 20u));
            if (c.V1 != 0u) {
                c.S0 = (uint)(c.V0 - 24u);
            } else {
                c.S0 = (uint)(c.V0 - 24u);
                c.S1 = (uint)(c.S1 + 64u);
                goto L12;
            }
            c.S1 = (uint)(c.S1 - 64u);
            L12: ;
            c.A0 = (uint)(short)im.ReadU16((uint)(c.S2 + 6u));
            c.A1 = (uint)(short)im.ReadU16((uint)(c.S2 + 2u));
            c.A0 = (uint)(c.S0 - c.A0);
            c.A1 = (uint)(c.S1 - c.A1);
            c.RA = (uint)(2149432360u);
            SoTN_main.ratan2(c, m);
            c.S0 = (uint)(c.V0 << 16);
            c.S0 = (uint)(((int)c.S0) >> 16);
            c.A0 = c.S0;
            c.RA = (uint)(2149432376u);
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 - c.V0);
            c.V1 = (uint)(c.V1 << 14);
            c.V1 = (uint)(((int)c.V1) >> 12);
            im.WriteU32((uint)(c.S2 + 8u), (uint)c.V1);
            c.RA = (uint)(2149432412u);
            SoTN_main.rsin(c, m);
            c.V1 = (uint)(c.V0 << 1);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)(c.V1 << 2);
            c.V1 = (uint)(c.V1 - c.V0);
            c.V1 = (uint)(c.V1 << 14);
            c.V0 = im.ReadU16((uint)(c.S2 + 46u));
            c.V1 = (uint)(((int)c.V1) >> 12);
            im.WriteU32((uint)(c.S2 + 12u), (uint)c.V1);
            c.V0 = (uint)(c.V0 + 1u);
            im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            L13: ;
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149432468u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149432476u);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            // Sub-phase 3 measures the horizontal gap as sub-phase 1 does. A gap of 65 or more
            // jumps to L14 and calls func_801CE23C with 5. Otherwise L15 counts down, stepping
            // back to sub-phase 2 on each multiple of 16.
            c.V0 = (uint)(2147942400u);
            c.V0 = (uint)(short)im.ReadU16((uint)(c.V0 + 13274u));
            c.V1 = (uint)(short)im.ReadU16((uint)(c.S2 + 2u));
            c.A0 = (uint)im.ReadU16((uint)(c.S2 + 20u));
            if (c.A0 != 0u) {
                c.S1 = (uint)(c.V0 - c.V1);
            } else {
                c.S1 = (uint)(c.V0 - c.V1);
                c.S1 = (uint)(0 - c.S1);
            }
            c.V0 = (uint)((int)(c.S1) < 65 ? 1 : 0);
            if (c.V0 != 0u) goto L15;
            L14: ;
            c.A0 = (uint)(5u);
            c.RA = (uint)(2149432528u);
            func_801CE23C(c, m);
            goto L27;
            L15: ;
            c.V0 = im.ReadU16((uint)(c.S2 + 128u));
            c.V0 = (uint)(c.V0 - 1u);
            c.V1 = (uint)(c.V0 << 16);
            c.S3 = (uint)(((int)c.V1) >> 16);
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)(c.S3 & 15u);
            if (c.V0 == 0u) {
                c.V0 = im.ReadU16((uint)(c.S2 + 46u));
                c.V0 = (uint)(c.V0 - 1u);
                im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            }
            if (c.S3 != 0u) goto L27;
            goto L24;
            L16: ;
            // Handler L16: sub-phase 0 sets up an offset from the global point and sub-phase 1
            // applies it each frame. Any other sub-phase exits.
            c.V1 = im.ReadU16((uint)(c.S2 + 46u));
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L27;
                }
                goto L17;
            }
            // +140 becomes 8 or -8 depending on the +20 flag. It is doubled to ±16 when the
            // halfword at global 13272 + 20 (the same 13292 location read in L3) differs from +20.
            // +142 is fixed at -24.
            c.V0 = im.ReadU16((uint)(c.S2 + 20u));
            c.S0 = (uint)(2147942400u);
            c.S0 = (uint)(c.S0 + 13272u);
            if (c.V0 != 0u) {
                c.V0 = (uint)(8u);
            } else {
                c.V0 = (uint)(8u);
                c.V0 = (uint)(4294967288u);
            }
            im.WriteU16((uint)(c.S2 + 140u), (ushort)(c.V0 & 0xFFFF));
            c.V1 = im.ReadU16((uint)(c.S0 + 20u));
            c.V0 = im.ReadU16((uint)(c.S2 + 20u));
            if (c.V1 == c.V0) {
                c.V1 = (uint)(1103364096u);
            } else {
                c.V1 = (uint)(1103364096u);
                c.V0 = im.ReadU16((uint)(c.S2 + 140u));
                c.V0 = (uint)(c.V0 << 1);
                im.WriteU16((uint)(c.S2 + 140u), (ushort)(c.V0 & 0xFFFF));
            }
            c.V0 = (uint)(4294967272u);
            im.WriteU16((uint)(c.S2 + 142u), (ushort)(c.V0 & 0xFFFF));
            // If the global word at 12076 shares any bit with the mask 1103364096 | 247,
            // func_801CE23C is called with 3. Setup still goes on to clear +60, load +136 with 32
            // and advance the sub-phase.
            c.V0 = (uint)(2147942400u);
            c.V0 = im.ReadU32((uint)(c.V0 + 12076u));
            c.V1 = (uint)(c.V1 | 247u);
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 != 0u) {
                c.A0 = (uint)(3u);
                c.RA = (uint)(2149432740u);
                func_801CE23C(c, m);
            }
            c.V0 = im.ReadU16((uint)(c.S2 + 46u));
            c.V1 = (uint)(32u);
            im.WriteU16((uint)(c.S2 + 60u), (ushort)(0));
            im.WriteU16((uint)(c.S2 + 136u), (ushort)(c.V1 & 0xFFFF));
            c.V0 = (uint)(c.V0 + 1u);
            im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            L17: ;
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149432780u);
            RNO4_AnimateEntity(c, m);
            // Each frame the entity is placed at the global point plus the +140/+142 offsets. The
            // sums are written as 16-bit values, so they wrap; for example, a global value of 100
            // with +140 = 0xFFF0 writes 84 to +2.
            c.V0 = (uint)(2147942400u);
            c.V0 = (uint)im.ReadU16((uint)(c.V0 + 13274u));
            c.V1 = (uint)im.ReadU16((uint)(c.S2 + 140u));
            c.A0 = (uint)im.ReadU16((uint)(c.S2 + 142u));
            c.V0 = (uint)(c.V0 + c.V1);
            im.WriteU16((uint)(c.S2 + 2u), (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)(2147942400u);
            c.V0 = (uint)im.ReadU16((uint)(c.V0 + 13278u));
            c.V1 = (uint)(2147745792u);
            // The global word at 2147745792 − 13928 gates spawning. A new entity is requested only
            // when its low four bits are zero, and a nonzero RNO4_AllocEntity result is set up
            // from this entity with 91.
            c.V1 = im.ReadU32((uint)(c.V1 - 13928u));
            c.V0 = (uint)(c.V0 + c.A0);
            c.V1 = (uint)(c.V1 & 15u);
            if (c.V1 != 0u) {
                im.WriteU16((uint)(c.S2 + 6u), (ushort)(c.V0 & 0xFFFF));
            } else {
                im.WriteU16((uint)(c.S2 + 6u), (ushort)(c.V0 & 0xFFFF));
                c.A0 = (uint)(2148007936u);
                c.A0 = (uint)(c.A0 - 10152u);
                c.A1 = (uint)(2148007936u);
                c.A1 = (uint)(c.A1 - 4136u);
                c.RA = (uint)(2149432860u);
                RNO4_AllocEntity(c, m);
                c.S0 = (uint)c.V0;
                if (c.S0 == 0u) {
                    c.A0 = (uint)(91u);
                } else {
                    c.A0 = (uint)(91u);
                    c.A1 = (uint)c.S0;
                    c.RA = (uint)(2149432880u);
                    RNO4_CreateEntityFromCurrentEntity(c, m);
                }
            }
            // Stores 1 into the global word at 12028. It then sets the word at 12020 from the same
            // gate word: 0 when its bit 0 is clear, otherwise 128 or 32 depending on bit 0 of
            // Random_rno4.
            c.V0 = (uint)(2147745792u);
            c.V0 = im.ReadU32((uint)(c.V0 - 13928u));
            c.V1 = (uint)(1u);
            c.At = (uint)(2147942400u);
            im.WriteU32((uint)(c.At + 12028u), (uint)c.V1);
            c.V0 = (uint)(c.V0 & 1u);
            if (c.V0 != 0u) {
                c.RA = (uint)(2149432920u);
                Random_rno4(c, m);
                c.V0 = (uint)(c.V0 & 1u);
                if (c.V0 == 0u) {
                    c.V0 = (uint)(128u);
                } else {
                    c.V0 = (uint)(128u);
                    c.At = (uint)(2147942400u);
                    im.WriteU32((uint)(c.At + 12020u), (uint)c.V0);
                    goto L18;
                }
                c.V0 = (uint)(32u);
                c.At = (uint)(2147942400u);
                im.WriteU32((uint)(c.At + 12020u), (uint)c.V0);
            } else {
                c.At = (uint)(2147942400u);
                im.WriteU32((uint)(c.At + 12020u), (uint)(0u));
            }
            L18: ;
            c.V0 = (uint)(2148073472u);
            // Keeps the top four bits (mask 61440) of the halfword at 2148073472 + 29840 and
            // compares them with the previous frame's copy at +132. Each change counts +136 down,
            // and starting from 32, the 32nd change calls func_801CE23C with 7. The new bits are
            // stored at +132 either way.
            c.V0 = (uint)im.ReadU16((uint)(c.V0 + 29840u));
            c.V1 = im.ReadU32((uint)(c.S2 + 132u));
            c.S3 = (uint)(c.V0 & 61440u);
            if (c.S3 != c.V1) {
                c.V0 = im.ReadU16((uint)(c.S2 + 136u));
                c.V0 = (uint)(c.V0 - 1u);
                im.WriteU16((uint)(c.S2 + 136u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = (uint)(c.V0 << 16);
                if (c.V0 != 0u) {
                    c.V1 = (uint)(1103364096u);
                    goto L19;
                }
                c.V1 = (uint)(1103364096u);
                c.A0 = (uint)(7u);
                c.RA = (uint)(2149433036u);
                func_801CE23C(c, m);
            }
            c.V1 = (uint)(1103364096u);
            L19: ;
            im.WriteU32((uint)(c.S2 + 132u), (uint)c.S3);
            c.V0 = (uint)(2147942400u);
            // Repeats the setup's mask test on the global word at 12076. A match calls
            // func_801CE23C with 7.
            c.V0 = im.ReadU32((uint)(c.V0 + 12076u));
            c.V1 = (uint)(c.V1 | 247u);
            c.V0 = (uint)(c.V0 & c.V1);
            if (c.V0 == 0u) goto L27;
            c.A0 = (uint)(7u);
            c.RA = (uint)(2149433076u);
            func_801CE23C(c, m);
            goto L27;
            L20: ;
            // Handler L20: sub-phases 0 and 1 run a decaying motion, 2 reverses the direction
            // flag, and 3 waits on distance.
            c.V1 = im.ReadU16((uint)(c.S2 + 46u));
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto L27;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L22;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) {
                        goto L27;
                    }
                    goto L23;
                }
                c.RA = (uint)(2149433160u);
                // Setup: the side bit goes into +20, and +8 becomes 262144 for side 1 or -262144
                // for side 0. +12 becomes 0xFFFE0000 | 0x8000, which is -98304, and the countdown
                // is set to 48.
                RNO4_GetSideToPlayer(c, m);
                c.V0 = (uint)(c.V0 & 1u);
                im.WriteU16((uint)(c.S2 + 20u), (ushort)(c.V0 & 0xFFFF));
                c.V0 = im.ReadU16((uint)(c.S2 + 20u));
                if (c.V0 != 0u) {
                    c.V0 = (uint)(262144u);
                } else {
                    c.V0 = (uint)(262144u);
                    c.V0 = (uint)(4294705152u);
                }
                im.WriteU32((uint)(c.S2 + 8u), (uint)c.V0);
                c.V0 = (uint)(4294770688u);
                c.V0 = (uint)(c.V0 | 32768u);
                im.WriteU32((uint)(c.S2 + 12u), (uint)c.V0);
                c.V0 = im.ReadU16((uint)(c.S2 + 46u));
                c.V1 = (uint)(48u);
                im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1 & 0xFFFF));
                c.V0 = (uint)(c.V0 + 1u);
                im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            }
            // Once the signed countdown drops below 40, +60 is set to 3 every frame.
            c.V0 = (uint)(short)im.ReadU16((uint)(c.S2 + 128u));
            c.V0 = (uint)((int)(c.V0) < 40 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                im.WriteU16((uint)(c.S2 + 60u), (ushort)(c.V0 & 0xFFFF));
            }
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149433264u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149433272u);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            // +8 and +12 both lose an eighth per frame; -98304, for example, becomes -86016. When
            // the countdown runs out, control falls into L21, which advances the sub-phase to 2.
            c.V0 = im.ReadU32((uint)(c.S2 + 8u));
            c.V1 = im.ReadU32((uint)(c.S2 + 12u));
            c.A0 = (uint)(((int)c.V0) >> 3);
            c.V0 = (uint)(c.V0 - c.A0);
            c.A0 = (uint)(((int)c.V1) >> 3);
            im.WriteU32((uint)(c.S2 + 8u), (uint)c.V0);
            c.V0 = im.ReadU16((uint)(c.S2 + 128u));
            c.V1 = (uint)(c.V1 - c.A0);
            im.WriteU32((uint)(c.S2 + 12u), (uint)c.V1);
            c.V0 = (uint)(c.V0 - 1u);
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V0 & 0xFFFF));
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0u) goto L27;
            L21: ;
            // L21 is also where L10 goes when the horizontal gap turns positive. It only
            // increments +46.
            c.V0 = im.ReadU16((uint)(c.S2 + 46u));
            c.V0 = (uint)(c.V0 + 1u);
            im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            goto L27;
            L22: ;
            // Sub-phase 2: +20 takes the inverted side bit. +8 becomes -98304 when that bit is
            // nonzero and 163840 (131072 | 32768) when it is zero; +12 keeps its decayed value.
            c.RA = (uint)(2149433356u);
            RNO4_GetSideToPlayer(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            c.V0 = (uint)(c.V0 ^ 1u);
            im.WriteU16((uint)(c.S2 + 20u), (ushort)(c.V0 & 0xFFFF));
            c.V0 = im.ReadU16((uint)(c.S2 + 20u));
            if (c.V0 != 0u) {
                c.V0 = (uint)(4294770688u);
            } else {
                c.V0 = (uint)(4294770688u);
                c.V0 = (uint)(131072u);
            }
            c.V0 = (uint)(c.V0 | 32768u);
            im.WriteU32((uint)(c.S2 + 8u), (uint)c.V0);
            c.V0 = im.ReadU16((uint)(c.S2 + 46u));
            c.V0 = (uint)(c.V0 + 1u);
            im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            L23: ;
            // Sub-phase 3 keeps animating with no decay. It stays until RNO4_GetDistanceToPlayerX
            // returns 97 or more, then falls into L24.
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149433428u);
            RNO4_AnimateEntity(c, m);
            c.RA = (uint)(2149433436u);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            c.RA = (uint)(2149433444u);
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)(c.V0) < 97 ? 1 : 0);
            if (c.V0 != 0u) goto L27;
            L24: ;
            // L24 is shared by several handlers: it calls func_801CE23C with 3, then goes to the
            // epilogue.
            c.A0 = (uint)(3u);
            c.RA = (uint)(2149433464u);
            func_801CE23C(c, m);
            goto L27;
            L25: ;
            // Handler L25 setup: sets byte +25 to 4, clears +60, +8 and +12, and loads the
            // countdown with 48.
            c.V1 = im.ReadU16((uint)(c.S2 + 46u));
            if (c.V1 == 0u) {
                c.V0 = 1u;
            } else {
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    goto L27;
                }
                goto L26;
            }
            c.V0 = 4u;
            im.WriteU8((uint)(c.S2 + 25u), (byte)(c.V0 & 0xFFu));
            c.V0 = im.ReadU16((uint)(c.S2 + 46u));
            c.V1 = (uint)(48u);
            im.WriteU16((uint)(c.S2 + 60u), (ushort)(0));
            im.WriteU32((uint)(c.S2 + 8u), (uint)(0u));
            im.WriteU32((uint)(c.S2 + 12u), (uint)(0u));
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1 & 0xFFFF));
            c.V0 = (uint)(c.V0 + 1u);
            im.WriteU16((uint)(c.S2 + 46u), (ushort)(c.V0 & 0xFFFF));
            L26: ;
            c.A0 = (uint)(2149056512u);
            c.A0 = (uint)(c.A0 + 11128u);
            c.A1 = (uint)c.S2;
            c.RA = (uint)(2149433560u);
            RNO4_AnimateEntity(c, m);
            // Each frame +30 grows by 64 and +12 by 2048. After the 48 frames, +12 holds 98304 and
            // +30 has moved by 3072, each wrapping within its width.
            c.V0 = im.ReadU16((uint)(c.S2 + 30u));
            c.V0 = (uint)(c.V0 + 64u);
            im.WriteU16((uint)(c.S2 + 30u), (ushort)(c.V0 & 0xFFFF));
            c.RA = (uint)(2149433580u);
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149374384u);
            c.V0 = im.ReadU32((uint)(c.S2 + 12u));
            c.V1 = im.ReadU16((uint)(c.S2 + 128u));
            c.V0 = (uint)(c.V0 + 2048u);
            c.V1 = (uint)(c.V1 - 1u);
            im.WriteU16((uint)(c.S2 + 128u), (ushort)(c.V1 & 0xFFFF));
            c.V1 = (uint)(c.V1 << 16);
            if (c.V1 != 0u) {
                im.WriteU32((uint)(c.S2 + 12u), (uint)c.V0);
            } else {
                im.WriteU32((uint)(c.S2 + 12u), (uint)c.V0);
                // When the countdown ends, RNO4_PlaySfxPositional gets 1624 and RNO4_AllocEntity
                // is called with A1 = A0 + 6016, the same address as 2148007936 − 4136 in L16. A
                // nonzero result is built from this entity with 2 and gets +48 set to 1. This
                // entity is then destroyed.
                c.A0 = (uint)(1624u);
                c.RA = (uint)(2149433620u);
                RNO4_PlaySfxPositional(c, m);
                c.A0 = (uint)(2148007936u);
                c.A0 = (uint)(c.A0 - 10152u);
                c.A1 = (uint)(c.A0 + 6016u);
                c.RA = (uint)(2149433636u);
                RNO4_AllocEntity(c, m);
                c.S0 = (uint)c.V0;
                if (c.S0 == 0u) {
                    c.A0 = (uint)(2u);
                } else {
                    c.A0 = (uint)(2u);
                    c.A1 = (uint)c.S2;
                    c.A2 = (uint)c.S0;
                    c.RA = (uint)(2149433660u);
                    RNO4_CreateEntityFromEntity(c, m);
                    c.V0 = (uint)(1u);
                    im.WriteU16((uint)(c.S0 + 48u), (ushort)(c.V0 & 0xFFFF));
                }
                c.A0 = (uint)c.S2;
                c.RA = (uint)(2149433676u);
                DestroyEntity_rno4(c, m);
            }
        }
        L27: ;
        // Shared exit: reloads RA and S0 to S4 from the slots written at entry and releases the 48
        // bytes, so S2 goes back to the caller's value.
        c.RA = (uint)im.ReadU32((uint)(c.SP + 44u));
        c.S4 = (uint)im.ReadU32((uint)(c.SP + 40u));
        c.S3 = (uint)im.ReadU32((uint)(c.SP + 36u));
        c.S2 = (uint)im.ReadU32((uint)(c.SP + 32u));
        c.S1 = (uint)im.ReadU32((uint)(c.SP + 28u));
        c.S0 = (uint)im.ReadU32((uint)(c.SP + 24u));
        c.SP = (uint)(c.SP + 48u);
    }
}
