/*
 * Three per-call entity update routines, each taking an entity pointer in A0 and keeping its
 * progress in the halfword at entity+44. That halfword selects setup, one or more active states,
 * or destruction. func_801A0AB4 gives an entity a random angle and speed, lets that velocity
 * decay, then steers it toward a point read from global memory and destroys it once it is within 8
 * units. func_801A0DC0 raises the halfwords at +26/+28 and sets a velocity equal to the distance
 * to a global point divided by 96. It then counts a 96-step timer down while filling a second
 * entity every fourth step, and ends with a radius test. func_801A1150 lowers the byte at +108 by
 * 2 per call and destroys the entity when it reaches 0.
 */
using ZalriVel.Runtime;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
public static partial class SoTN_rbo6 {
    /// <summary>
    /// Entity update that branches on the step halfword at +44. Steps 1 and 2 both run L0 and step
    /// 3 runs L1; any larger step returns without change. The entity pointer stays in S1 for the
    /// whole call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A0AB4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V0 = 2149056512u;
        c.V0  = a.ReadU32(c.V0 + 1764u);
        // Reserves 40 bytes of emulated stack and stores S0–S4 and RA there, so the shared exit at
        // L2 can restore them on every path.
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        // When bit 0 of the global word is set, the entity is destroyed at once. S0 is still saved
        // first, because the exit restores it.
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            a.WriteU32(c.SP + 16u, c.S0);
            goto L3;
        }
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L0;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 != 0u) {
                goto L2;
            }
            // Step 0 setup: the entity is initialised from the table at 2149056512+1344, then the
            // rest of this block seeds its fields.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1344u;
            c.RA = 2149190456u;
            RBO6_InitializeEntity(c, m);
            c.V0 = 3u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.RA = 2149190468u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149209276u);
            // Masking with 127 and setting bit 7 keeps both halfwords at +26 and +28 within
            // 128..255.
            c.V0 = c.V0 & 127u;
            c.V0 = c.V0 | 128u;
            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
            c.V0 = 16u;
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            c.RA = 2149190496u;
            SoTN_main.rand(c, m);
            // Masking to 4095 gives a random angle in 0..4095, kept in S0 for the rcos and rsin
            // calls.
            c.S0 = c.V0 & 4095u;
            c.RA = 2149190504u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149209276u);
            c.V0 = c.V0 & 31u;
            // Speed lies in 16..47: the low 5 bits plus 16.
            c.S2 = c.V0 + 16u;
            c.A0 = c.S0;
            c.RA = 2149190520u;
            SoTN_main.rcos(c, m);
            // X velocity at +8 is speed times rcos(angle), left unscaled. Four times that velocity
            // is then added to the position word at +0, and the same is done for Y at +12 and +4.
            ulong M0 = (ulong)((long)(int)c.S2 * (long)(int)c.V0);
            c.LO = (uint)M0;
            c.HI = (uint)(M0 >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149190540u;
            SoTN_main.rsin(c, m);
            ulong M1 = (ulong)((long)(int)c.S2 * (long)(int)c.V0);
            c.LO = (uint)M1;
            c.HI = (uint)(M1 >> 32);
            c.V0 = a.ReadU32(c.S1 + 8u);
            c.V1 = a.ReadU32(c.S1 + 0u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 0u, c.V0);
            c.V0 = c.LO;
            a.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = a.ReadU32(c.S1 + 12u);
            c.V1 = a.ReadU32(c.S1 + 4u);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 4u, c.V0);
            c.RA = 2149190596u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149209276u);
            // The countdown at +128 is also seeded in 16..47, and L0 consumes it.
            c.V0 = c.V0 & 31u;
            c.V0 = c.V0 + 16u;
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        } else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto L0;
            }
            c.V0 = 3u;
            if (c.V1 != c.V0) {
                goto L2;
            }
            goto L1;
        }
        // Step 0 continues into this block, so the setup frame also animates and decays.
        c.RA = 2149190616u;
        func_801A8C88(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2016u;
        c.A1 = c.S1;
        c.RA = 2149190632u;
        RBO6_AnimateEntity(c, m);
        c.V0 = a.ReadU32(c.S1 + 8u);
        c.V1 = a.ReadU32(c.S1 + 12u);
        // Each velocity loses an arithmetic 1/32 of itself per call. For example, 3200 becomes
        // 3100 and −3200 becomes −3100, so the velocity shrinks toward zero without changing sign.
        c.A0 = (uint)((int)c.V0 >> 5);
        c.V0 = c.V0 - c.A0;
        a.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = (uint)((int)c.V1 >> 5);
        c.V1 = c.V1 - c.V0;
        a.WriteU32(c.S1 + 12u, c.V1);
        c.V1 = 2149056512u;
        // Only when the global word at 2149056512+1772 equals 5 are both velocities zeroed and the
        // step advanced from 0 to 1.
        c.V1  = a.ReadU32(c.V1 + 1772u);
        c.V0 = 5u;
        if (c.V1 != c.V0) {
            goto L2;
        }
        c.V0 = a.ReadU16(c.S1 + 44u);
        a.WriteU32(c.S1 + 8u, 0u);
        a.WriteU32(c.S1 + 12u, 0u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L2;
L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2016u;
        c.A1 = c.S1;
        c.RA = 2149190724u;
        RBO6_AnimateEntity(c, m);
        // The countdown is decremented and tested on its low 16 bits only. When it hits 0 the step
        // advances; after that it wraps to 65535 and keeps counting.
        c.V0 = a.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0u) {
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        }
        c.V0 = 2147745792u;
        c.V0  = a.ReadU32(c.V0 - 13928);
        // The function pointer at 2147745792−14372 is called with 1651 only when the low 3 bits of
        // the global word at 2147745792−13928 are zero, which is one value in eight.
        c.V0 = c.V0 & 7u;
        if (c.V0 != 0u) {
            goto L2;
        }
        c.V0 = 2147745792u;
        c.V0  = a.ReadU32(c.V0 - 14372);
        c.A0 = 1651u;
        c.RA = 2149190812u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        goto L2;
L1:
        c.RA = 2149190828u;
        func_801A8C88(c, m);
        // When the signed halfword at +26 is 33 or more, both +26 and +28 are set to the old +28
        // minus 2. They therefore shrink by 2 per call until +26 drops below 33.
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 26u);
        c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = a.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 - 2u;
            a.WriteU16(c.S1 + 28u, (ushort)c.V0);
            a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        }
        // The target offset is formed as dy = global halfword at +28318 − (entity Y at +6 + 24) in
        // S4, and dx = global halfword at +28314 − entity X at +2 in S3. These are then passed to
        // ratan2.
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)a.ReadU16(c.V1 + 28318);
        c.V0 = c.V0 + 24u;
        c.S4 = c.V1 - c.V0;
        c.V1 = 2147942400u;
        c.V1  = (uint)(short)a.ReadU16(c.V1 + 28314);
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
        c.A0 = c.S4;
        c.S3 = c.V1 - c.V0;
        c.A1 = c.S3;
        c.RA = 2149190916u;
        SoTN_main.ratan2(c, m);
        // Speed at +140 grows by 4096 per call while it is at most 196607. Starting from a
        // multiple of 4096, it stops at 196608, which is 48 × 4096, because the check happens
        // before the addition.
        c.V1 = 131072u;
        c.V1 = c.V1 | 65535u;
        c.A0 = a.ReadU32(c.S1 + 140u);
        c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
        if (c.V1 != 0u) {
            c.S0 = c.V0;
        } else {
            c.S0 = c.V0;
            c.V0 = c.A0 + 4096u;
            a.WriteU32(c.S1 + 140u, c.V0);
        }
        // The ratan2 result is sign-extended from 16 bits before it is used as the angle.
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.S2 = a.ReadU32(c.S1 + 140u);
        c.A0 = c.S0;
        c.RA = 2149190972u;
        SoTN_main.rcos(c, m);
        ulong M2 = (ulong)((long)(int)c.S2 * (long)(int)c.V0);
        c.LO = (uint)M2;
        c.HI = (uint)(M2 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        // Each velocity is speed times cosine (or sine) shifted right arithmetically by 12. For
        // example, 196608 × 4096 >> 12 = 196608.
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149190996u;
        SoTN_main.rsin(c, m);
        ulong M3 = (ulong)((long)(int)c.S2 * (long)(int)c.V0);
        c.LO = (uint)M3;
        c.HI = (uint)(M3 >> 32);
        c.V0 = c.LO;
        ulong M4 = (ulong)((long)(int)c.S3 * (long)(int)c.S3);
        c.LO = (uint)M4;
        c.HI = (uint)(M4 >> 32);
        c.V1 = c.LO;
        // The squared distance dx² + dy² is compared with 64. Being within 8 units in both axes
        // combined destroys the entity; otherwise the function returns with the new velocity.
        ulong M5 = (ulong)((long)(int)c.S4 * (long)(int)c.S4);
        c.LO = (uint)M5;
        c.HI = (uint)(M5 >> 32);
        c.V0 = (uint)((int)c.V0 >> 12);
        a.WriteU32(c.S1 + 12u, c.V0);
        c.V0 = c.LO;
        c.S2 = c.V1 + c.V0;
        c.V0 = (uint)((int)c.S2 < 64 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A0 = c.S1;
            goto L2;
        }
        c.A0 = c.S1;
// A0 already holds the entity pointer on both paths into this label.
L3:
        c.RA = 2149191068u;
        DestroyEntity_rbo6(c, m);
// Shared exit: restores RA and S0–S4 from the frame and releases its 40 bytes.
L2:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Entity update that branches on the step halfword at +44. Steps 1 and 2 run L0, step 3
    /// destroys the entity, and larger steps return. Only S0, S1 and RA are saved, in a 32-byte
    /// frame.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A0DC0(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.V0 = 2149056512u;
        c.V0  = a.ReadU32(c.V0 + 1764u);
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) {
            a.WriteU32(c.SP + 16u, c.S0);
            goto L1;
        }
        a.WriteU32(c.SP + 16u, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L0;
        }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
            if (c.V1 != 0u) {
                goto L2;
            }
            // Step 0 setup: the entity is initialised from table 2149056512+1380. Byte +25 becomes
            // 3 and is then ORed with 8, giving 11. Byte +108 is set to 96, halfwords +26, +28 and
            // +60 are cleared, and byte +24 gains bits 48.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1380u;
            c.RA = 2149191224u;
            RBO6_InitializeEntity(c, m);
            c.V0 = 3u;
            a.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.V0 = 96u;
            a.WriteU8(c.S1 + 108u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S1 + 24u);
            c.V1 = a.ReadU8(c.S1 + 25u);
            a.WriteU16(c.S1 + 28u, (ushort)0);
            a.WriteU16(c.S1 + 26u, (ushort)0);
            a.WriteU16(c.S1 + 60u, (ushort)0);
            c.V0 = c.V0 | 48u;
            c.V1 = c.V1 | 8u;
            a.WriteU8(c.S1 + 24u, (byte)c.V0);
            a.WriteU8(c.S1 + 25u, (byte)c.V1);
        } else {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto L0;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.A0 = c.S1;
                goto L1;
            }
            c.A0 = c.S1;
            goto L2;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1820u;
        c.A1 = c.S1;
        c.RA = 2149191292u;
        RBO6_AnimateEntity(c, m);
        // The signed +26 rises by 16 per call and is capped at 204, for example 196 → 204 instead
        // of 212. The result is written to both +26 and +28.
        c.A1 = (uint)(short)a.ReadU16(c.S1 + 26u);
        c.A1 = c.A1 + 16u;
        c.V0 = (uint)((int)c.A1 < 205 ? 1 : 0);
        if (c.V0 == 0u) {
            c.A1 = 204u;
        }
        c.V1 = 2149056512u;
        c.V1  = a.ReadU32(c.V1 + 1780u);
        c.V0 = c.A1;
        a.WriteU16(c.S1 + 28u, (ushort)c.V0);
        a.WriteU16(c.S1 + 26u, (ushort)c.V0);
        // This block runs only while the global word at 2149056512+1780 is nonzero; otherwise the
        // step stays 0 and the same growth repeats on the next call.
        if (c.V1 != 0u) {
            c.A1 = 715784192u;
            c.V0 = 96u;
            // The timer at +128 is set to 96, matching the divisor used for the velocity below.
            a.WriteU16(c.S1 + 128u, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1  = a.ReadU32(c.V1 + 13272);
            c.V0 = a.ReadU32(c.S1 + 0u);
            c.A1 = c.A1 | 43691u;
            c.A3 = c.V1 - c.V0;
            // Multiplying by 715827883, keeping the high word, shifting right 4 and subtracting
            // the sign bit divides the difference by 96, rounding toward zero. For example, 960 →
            // high word 160 → 10, stored at +8. The Y difference is handled the same way and
            // stored at +12.
            ulong M6 = (ulong)((long)(int)c.A3 * (long)(int)c.A1);
            c.LO = (uint)M6;
            c.HI = (uint)(M6 >> 32);
            c.A0 = 2147942400u;
            c.A0  = a.ReadU32(c.A0 + 13276);
            c.V0 = a.ReadU32(c.S1 + 4u);
            c.V1 = c.HI;
            c.A0 = c.A0 - c.V0;
            ulong M7 = (ulong)((long)(int)c.A0 * (long)(int)c.A1);
            c.LO = (uint)M7;
            c.HI = (uint)(M7 >> 32);
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            c.V0 = (uint)((int)c.A3 >> 31);
            c.V1 = (uint)((int)c.V1 >> 4);
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1 + 8u, c.V1);
            c.V1 = (uint)((int)c.A0 >> 31);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 4);
            c.V0 = c.V0 - c.V1;
            a.WriteU32(c.S1 + 12u, c.V0);
        }
        c.V0 = 2147745792u;
        c.V0  = a.ReadU32(c.V0 - 13928);
        // The call through the pointer at 2147745792−14248, with 1758, 80 and 0, happens only when
        // the low 5 bits of the global word are zero.
        c.V0 = c.V0 & 31u;
        if (c.V0 != 0u) {
            c.A0 = 1758u;
        } else {
            c.A0 = 1758u;
            c.A1 = 80u;
            c.V0 = 2147745792u;
            c.V0  = a.ReadU32(c.V0 - 14248);
            c.A2 = 0u;
            c.RA = 2149191508u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        goto L2;
L0:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1820u;
        c.A1 = c.S1;
        c.RA = 2149191532u;
        RBO6_AnimateEntity(c, m);
        c.RA = 2149191540u;
        func_801A8C88(c, m);
        // The +26/+28 value is 24576 / (signed timer + 24). For example, timer 96 gives 204 and
        // timer 0 gives 1024, so it grows as the timer runs down. The two checks below raise a
        // break on a zero divisor or on the overflowing −2147483648 / −1 case.
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 128u);
        c.V1 = 24576u;
        c.V0 = c.V0 + 24u;
        if (c.V0 != 0u) {
            if (c.V1 == 2147483648u && c.V0 == 4294967295u) {
                c.LO = 2147483648u;
                c.HI = 0u;
            } else {
                c.LO = (uint)((int)c.V1 / (int)c.V0);
                c.HI = (uint)((int)c.V1 % (int)c.V0);
            }
        }
        if (c.V0 == 0u) {
            Bios.Break(c, m);
        }
        c.At = 4294967295u;
        if (c.V0 != c.At) {
            c.At = 2147483648u;
        } else {
            c.At = 2147483648u;
            if (c.V1 == c.At) {
                Bios.Break(c, m);
            }
        }
        c.A1 = c.LO;
        c.V0 = a.ReadU16(c.S1 + 128u);
        // On every fourth timer value a new entity is requested from the range starting at
        // 2148007936−16168. When one is returned, it is created from this entity with 38, and it
        // receives this entity's +26/+28 value, +36 and +108.
        c.V0 = c.V0 & 3u;
        c.V1 = c.A1;
        a.WriteU16(c.S1 + 28u, (ushort)c.V1);
        if (c.V0 != 0u) {
            a.WriteU16(c.S1 + 26u, (ushort)c.V1);
        } else {
            a.WriteU16(c.S1 + 26u, (ushort)c.V1);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 16168u;
            c.A1 = c.A0 + 12032u;
            c.RA = 2149191640u;
            RBO6_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 38u;
            } else {
                c.A0 = 38u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149191664u;
                RBO6_CreateEntityFromEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 26u);
                a.WriteU16(c.S0 + 28u, (ushort)c.V0);
                a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1 + 36u);
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S1 + 108u);
                a.WriteU8(c.S0 + 108u, (byte)c.V0);
            }
        }
        c.V1 = a.ReadU16(c.S1 + 128u);
        // Every sixteenth timer value calls the pointer at −14248 with 1762 and A1 = 128 −
        // timer/2. The sign bit is added before the shift so that the halving rounds toward zero.
        // For example, timer 96 gives 80 and timer 16 gives 120.
        c.V0 = c.V1 & 15u;
        if (c.V0 != 0u) {
            c.A0 = 1762u;
        } else {
            c.A0 = 1762u;
            c.V0 = c.V1 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.A1 = c.A1 + c.V0;
            c.A1 = (uint)((int)c.A1 >> 1);
            c.V0 = 128u;
            c.A1 = c.V0 - c.A1;
            c.V0 = 2147745792u;
            c.V0  = a.ReadU32(c.V0 - 14248);
            c.A2 = 0u;
            c.RA = 2149191772u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        }
        c.V0 = a.ReadU16(c.S1 + 128u);
        // The timer is decremented and tested on its low 16 bits; the code below runs only on the
        // call where it reaches 0.
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            goto L2;
        }
        c.V0 = 2147745792u;
        c.V0  = a.ReadU32(c.V0 - 14372);
        c.A0 = 1633u;
        c.RA = 2149191820u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 26u);
        // The radius is (+26 × 20) / 256. Adding 255 to a negative product makes the shift round
        // toward zero. For example, 1024 × 20 = 20480 → 80.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.A2 = c.V0 << 2;
        c.V1 = 2148073472u;
        c.V1  = a.ReadU16(c.V1 + 29704);
        c.V0 = (uint)(short)a.ReadU16(c.S1 + 6u);
        c.V1 = c.V1 + 8u;
        // Halfword +36 is replaced by the global halfword at 2148073472+29704 plus 8.
        a.WriteU16(c.S1 + 36u, (ushort)c.V1);
        c.A1 = 2147942400u;
        c.A1  = (uint)(short)a.ReadU16(c.A1 + 13274);
        c.V1 = (uint)(short)a.ReadU16(c.S1 + 2u);
        c.A0 = 2147942400u;
        c.A0  = (uint)(short)a.ReadU16(c.A0 + 13278);
        c.A3 = c.A1 - c.V1;
        if ((int)c.A2 >= 0) {
            c.A0 = c.A0 - c.V0;
        } else {
            c.A0 = c.A0 - c.V0;
            c.A2 = c.A2 + 255u;
        }
        ulong M0 = (ulong)((long)(int)c.A3 * (long)(int)c.A3);
        c.LO = (uint)M0;
        c.HI = (uint)(M0 >> 32);
        c.V0 = c.LO;
        ulong M1 = (ulong)((long)(int)c.A0 * (long)(int)c.A0);
        c.LO = (uint)M1;
        c.HI = (uint)(M1 >> 32);
        c.V1 = c.LO;
        c.A1 = (uint)((int)c.A2 >> 8);
        ulong M2 = (ulong)((long)(int)c.A1 * (long)(int)c.A1);
        c.LO = (uint)M2;
        c.HI = (uint)(M2 >> 32);
        c.V0 = c.V0 + c.V1;
        c.V1 = c.LO;
        // When dx² + dy² is below the squared radius, dx and dy are stored at +16 and +18 and +60
        // is set to 1. The step advances either way.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            a.WriteU16(c.S1 + 16u, (ushort)c.A3);
            a.WriteU16(c.S1 + 18u, (ushort)c.A0);
            a.WriteU16(c.S1 + 60u, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.S1 + 44u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        goto L2;
// Step 3, or the global bit 0, ends here by destroying the entity in A0.
L1:
        c.RA = 2149191992u;
        DestroyEntity_rbo6(c, m);
// Shared exit: restores RA, S1 and S0 and releases the 32-byte frame.
L2:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Entity update whose only test on step +44 is for 0. Each call animates from table
    /// 2149056512+1828 and lowers byte +108 by 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A1150(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory) m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, c.RA);
        c.V0 = a.ReadU16(c.S0 + 44u);
        // At step 0 the entity is initialised from table 2149056512+1344, with byte +25 set to 11
        // and byte +24 set to 48. This code does not advance the step.
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1344u;
            c.RA = 2149192064u;
            RBO6_InitializeEntity(c, m);
            c.V0 = 11u;
            a.WriteU8(c.S0 + 25u, (byte)c.V0);
            c.V0 = 48u;
            a.WriteU8(c.S0 + 24u, (byte)c.V0);
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1828u;
        c.A1 = c.S0;
        c.RA = 2149192096u;
        RBO6_AnimateEntity(c, m);
        c.V0 = a.ReadU8(c.S0 + 108u);
        // A negative result is clamped to 0, so an odd value such as 1 still ends at 0. For
        // example, 96 takes 48 calls, and the entity is destroyed on the call that reaches 0.
        c.V0 = c.V0 - 2u;
        if ((int)c.V0 < 0) {
            c.V0 = 0u;
        }
        if (c.V0 != 0u) {
            a.WriteU8(c.S0 + 108u, (byte)c.V0);
        } else {
            a.WriteU8(c.S0 + 108u, (byte)c.V0);
            c.A0 = c.S0;
            c.RA = 2149192136u;
            DestroyEntity_rbo6(c, m);
        }
        // Restores RA and S0 and releases the 24-byte frame.
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
}
