using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_np3 {

    /// <summary>
    /// Follows the entity in the slot just before it (188 bytes back). Each frame it copies that
    /// entity's fields at 2, 6, 20 and 22, and derives its own +86 from that entity's signed +86.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGaibonLeg_np3(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ps.ReadU16(c.S0 + 44u);
        // Initialization runs only while the step at +44 is 0, and +60 is cleared right after it.
        if (c.V0 != 0u) goto loc_80077C3C;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2920u;
        c.RA = 0x801B8CF0u;
        InitializeEntity_np3(c, m);
        ps.WriteU16(c.S0 + 60u, (ushort)0u);
    loc_80077C3C:
        c.V1 = ps.ReadU16(c.S0 - 166u);
        c.V0 = ps.ReadU16(c.S0 - 168u);
        c.A0 = ps.ReadU16(c.S0 - 186u);
        c.A1 = ps.ReadU16(c.S0 - 182u);
        ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
        c.V1 = (uint)(short)ps.ReadU16(c.S0 - 102u);
        // Cleared first, so a parent value outside 32..37 leaves the leg's +86 at 0.
        ps.WriteU16(c.S0 + 86u, (ushort)0u);
        ps.WriteU16(c.S0 + 2u, (ushort)c.A0);
        c.A0 = c.S0 - 188u;
        ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
        // The unsigned subtract folds the range test into one compare: 32..34 become 0..2 and
        // pass, while anything below 32 wraps to a huge value and fails. 32..34 map to 38, 35 to
        // 39, and 36..37 to 40.
        c.V0 = c.V1 - 32u;
        c.V0 = (c.V0 < 3u) ? 1u : 0u;
        if (c.V0 == 0u) goto loc_80077B74;
        ps.WriteU16(c.S0 + 6u, (ushort)c.A1);
        c.V0 = 38u;
        goto loc_80077B98;
    loc_80077B74:
        ps.WriteU16(c.S0 + 6u, (ushort)c.A1);
        c.V0 = 35u;
        if (c.V1 != c.V0) goto loc_80077B80;
        c.V0 = c.V1 - 36u;
        c.V0 = 39u;
        goto loc_80077B98;
    loc_80077B80:
        c.V0 = c.V1 - 36u;
        c.V0 = (c.V0 < 2u) ? 1u : 0u;
        if (c.V0 == 0u) goto loc_80077BA0;
        c.V0 = 40u;
    loc_80077B98:
        ps.WriteU16(c.S0 + 86u, (ushort)c.V0);
        goto loc_80077BA4;
    loc_80077BA0:
        c.V0 = 40u;
    loc_80077BA4:
        c.V1 = ps.ReadU16(c.A0 + 38u);
        // The leg stays alive only while the preceding slot's +38 is 81. Otherwise it destroys
        // itself.
        c.V0 = 81u;
        if (c.V1 == c.V0) goto loc_80077BC8;
        c.A0 = c.S0;
        c.RA = 0x801B8D70u;
        DestroyEntity_np3(c, m);
    loc_80077BC8:
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Bit 0x100 of +52 diverts the fireball at once: it repoints +40, clears the step and +48,
    /// sets +38 to 2 and clears +25, and skips movement that frame. Step 0 initializes, step 1
    /// moves and animates, and other steps do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySmallGaibonProjectile_np3(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        c.V0 = ps.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 != 0u) goto loc_80077C84;
        c.V1 = ps.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == 0u) goto loc_80077CC8;
        if (c.V1 != c.V0) goto loc_80077EC0;
        goto loc_80077D6C;
    loc_80077C84:
        c.V0 = 0x801C0000u;
        c.V0 = c.V0 - 6296u;
        ps.WriteU32(c.S0 + 40u, c.V0);
        c.V0 = 2u;
        ps.WriteU8(c.S0 + 25u, (byte)0u);
        ps.WriteU16(c.S0 + 44u, (ushort)0u);
        ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 48u, (ushort)0u);
        goto loc_80077EC0;
    loc_80077CC8:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2932u;
        c.RA = 0x801B8DFCu;
        InitializeEntity_np3(c, m);
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 30u);
        c.V0 = 2u;
        ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 1u;
        ps.WriteU16(c.S0 + 86u, (ushort)c.V0);
        c.V0 = 5u;
        ps.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 192u;
        ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.RA = 0x801B8E24u;
        SoTN_main.rcos(c, m);
        // Velocity is rcos(angle) * 40, computed as (v*5) << 15 >> 12. For angle 0, rcos gives
        // 4096, so +8 becomes 163840. The arithmetic shift keeps negative cosines negative, and
        // 20480 << 15 still fits below 2^31.
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 15;
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 30u);
        c.V1 = (uint)((int)c.V1 >> 12);
        ps.WriteU32(c.S0 + 8u, c.V1);
        c.RA = 0x801B8E40u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 15;
        c.V0 = ps.ReadU16(c.S0 + 30u);
        c.V1 = (uint)((int)c.V1 >> 12);
        ps.WriteU32(c.S0 + 12u, c.V1);
        c.V1 = 33206u;
        ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
        // The angle at +30 turns back by 1024, a quarter of rcos's 4096-unit circle. This happens
        // only after both velocities were taken from the old angle.
        c.V0 = c.V0 - 1024u;
        ps.WriteU16(c.S0 + 30u, (ushort)c.V0);
    loc_80077D6C:
        c.RA = 0x801B8E70u;
        // Initialization falls through to here, so the first frame also moves and animates.
        MoveEntity_np3(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5600u;
        c.A1 = c.S0;
        c.RA = 0x801B8E80u;
        AnimateEntity_np3(c, m);
    loc_80077EC0:
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Step 0 initializes as a head when +48 is 0, or as a trail piece otherwise. Step 1 moves and
    /// spawns trail pieces, and step 2 fades out and dies. The 0x100 diversion matches the small
    /// fireball, except that +48 is set to 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLargeGaibonProjectile_np3(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 20u, c.S1);
        c.V0 = ps.ReadU32(c.S0 + 52u);
        c.V0 = c.V0 & 0x100u;
        if (c.V0 == 0u) { c.V0 = 1u; goto loc_80077F4C; }
        c.V0 = 1u;
        c.V0 = 0x801C0000u;
        c.V0 = c.V0 - 6296u;
        ps.WriteU32(c.S0 + 40u, c.V0);
        c.V0 = 2u;
        ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 1u;
        ps.WriteU8(c.S0 + 25u, (byte)0u);
        ps.WriteU16(c.S0 + 44u, (ushort)0u);
        ps.WriteU16(c.S0 + 48u, (ushort)c.V0);
        goto loc_800781F0;
    loc_80077F4C:
        c.V1 = ps.ReadU16(c.S0 + 44u);
        // +44 is read unsigned, so only 0 reaches the initialization branch. Values above 2 return
        // without doing anything.
        if (c.V1 == c.V0) { c.V0 = ((int)c.V1 < 2) ? 1u : 0u; goto loc_8007804C; }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 != 0u) goto loc_80077F88;
        c.V0 = 2u;
        c.A1 = c.S0;
        if (c.V1 == c.V0) goto loc_80077FD8;
        goto loc_800781F0;
    loc_80077F88:
        if (c.V1 != 0u) goto loc_800781F0;
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 2944u;
        c.RA = 0x801B8F30u;
        InitializeEntity_np3(c, m);
        c.V0 = ps.ReadU16(c.S0 + 48u);
        if (c.V0 != 0u) goto loc_80077FBC;
        c.V0 = 14u;
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 30u);
        c.V0 = 2u;
        ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 4u;
        ps.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.RA = 0x801B8F58u;
        SoTN_main.rcos(c, m);
        // Same as the small fireball, but the factor is 7: (v*8 - v) << 15 >> 12 = v*56. With rcos
        // at 4096, 28672 << 15 stays below 2^31 and gives 229376.
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 15;
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 30u);
        c.V1 = (uint)((int)c.V1 >> 12);
        ps.WriteU32(c.S0 + 8u, c.V1);
        c.RA = 0x801B8F74u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 15;
        c.V0 = ps.ReadU16(c.S0 + 30u);
        c.V1 = (uint)((int)c.V1 >> 12);
        ps.WriteU32(c.S0 + 12u, c.V1);
        c.V1 = 33206u;
        ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
        c.V0 = c.V0 - 1024u;
        ps.WriteU16(c.S0 + 30u, (ushort)c.V0);
        goto loc_800781F0;
    loc_80077FBC:
        c.V0 = 14u;
        c.V1 = ps.ReadU32(c.S0 + 52u);
        ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
        c.V0 = 121u;
        ps.WriteU16(c.S0 + 90u, (ushort)c.V0);
        c.V0 = 13u;
        ps.WriteU8(c.S0 + 25u, (byte)c.V0);
        c.V0 = 256u;
        ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 128u;
        ps.WriteU8(c.S0 + 108u, (byte)c.V0);
        c.V0 = 33267u;
        ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
        c.V0 = 48u;
        ps.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 2u;
        ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
        ps.WriteU16(c.S0 + 60u, (ushort)0u);
        c.V1 = c.V1 | 8192u;
        ps.WriteU32(c.S0 + 52u, c.V1);
        goto loc_800781F0;
    loc_8007804C:
        c.RA = 0x801B8FF8u;
        MoveEntity_np3(c, m);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5612u;
        c.A1 = c.S0;
        c.RA = 0x801B9008u;
        AnimateEntity_np3(c, m);
        // Trail pieces spawn only on frames where the low two bits of that word are zero.
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 13928u);
        c.V0 = c.V0 & 3u;
        if (c.V0 != 0u) goto loc_800781F0;
        c.A0 = 0x80080000u;
        c.A0 = c.A0 - 10152u;
        c.A1 = c.A0 + 6016u;
        c.RA = 0x801B9030u;
        AllocEntity_np3(c, m);
        c.S1 = c.V0;
        c.A0 = 84u;
        // With no free slot, the spawn is skipped for this frame.
        if (c.S1 == 0u) goto loc_800781F0;
        c.A1 = c.S0;
        c.A2 = c.S1;
        c.RA = 0x801B9048u;
        CreateEntityFromEntity_np3(c, m);
        c.V0 = 1u;
        // The child gets +48 = 1, so its own step 0 takes the trail branch. It copies the angle,
        // and its +36 is one higher than the parent's.
        ps.WriteU16(c.S1 + 48u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 30u);
        ps.WriteU16(c.S1 + 30u, (ushort)c.V0);
        c.V0 = ps.ReadU16(c.S0 + 36u);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
        goto loc_800781F0;
    loc_80077FD8:
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 5628u;
        c.V0 = ps.ReadU8(c.S0 + 108u);
        c.V1 = ps.ReadU16(c.S0 + 26u);
        // Adding 254 to the byte subtracts 2 with wraparound. Starting from 128 and 256, +108 and
        // +26 both reach 0 after 64 frames. The piece is destroyed once AnimateEntity returns 0.
        c.V0 = c.V0 + 254u;
        c.V1 = c.V1 - 4u;
        ps.WriteU8(c.S0 + 108u, (byte)c.V0);
        ps.WriteU16(c.S0 + 26u, (ushort)c.V1);
        c.RA = 0x801B9094u;
        AnimateEntity_np3(c, m);
        if (c.V0 != 0u) goto loc_800781F0;
        c.A0 = c.S0;
        c.RA = 0x801B90A4u;
        DestroyEntity_np3(c, m);
    loc_800781F0:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Steps a 32-bit seed as seed * 257 * 65537 + 1 (mod 2^32) and returns the top byte in V0, in
    /// the range 0..255. Example: from seed 1, 0x01010101 + 1 = 0x01010102 is stored and 1 is
    /// returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_np3(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.V1 = 0x80090000u;
        c.V1 = ps.ReadU32(c.V1 + 30904u);
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1u;
        c.At = 0x80090000u;
        ps.WriteU32(c.At + 30904u, c.V0);
        c.V0 = c.V0 >> 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_np3(CpuContext c, IMemory m) {
// When the widescreen hook returns false, the original update is skipped for this call.
if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.UpdateWide, c, m)) return;
        Update_np3_Impl(c, m);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_np3_Impl(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 40u;
        c.A0 = 0u;
        c.A2 = 0x801D0000u;
        c.A2 = c.A2 + 13300u;
        c.A1 = 65535u;
        ps.WriteU32(c.SP + 32u, c.RA);
        ps.WriteU32(c.SP + 28u, c.S1);
        ps.WriteU32(c.SP + 24u, c.S0);
        c.V0 = c.A0 << 16;
        while (true) {
            Interrupts.Poll(c, m);
            // The index is sign-extended and doubled, so entry i sits at table + 2*i. Nonzero
            // entries drop by 1, since adding 65535 wraps the halfword. Zero entries stay at zero.
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V1 = c.V0 + c.A2;
            c.V0 = ps.ReadU16(c.V1);
            if (c.V0 == 0u) goto loc_80078388;
            c.V0 = ps.ReadU16(c.V1);
            c.V0 = c.V0 + c.A1;
            ps.WriteU16(c.V1, (ushort)c.V0);
        loc_80078388:
            c.V0 = c.A0 + 1u;
            c.A0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 32) ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.V0 = c.A0 << 16;
        }
        c.V0 = c.A0 << 16;
        // One-shot countdown. A nonzero word is decremented, and only on the frame it reaches 0 is
        // the stored pointer called, with the following word as its argument.
        c.V1 = 0x80090000u;
        c.V1 = c.V1 + 29712u;
        c.V0 = ps.ReadU32(c.V1);
        if (c.V0 == 0u) { c.V0 = c.V0 - 1u; goto loc_80078440; }
        c.V0 = c.V0 - 1u;
        ps.WriteU32(c.V1, c.V0);
        if (c.V0 != 0u) goto loc_80078440;
        c.A0 = 0x80090000u;
        c.A0 = ps.ReadU32(c.A0 + 29716u);
        c.V0 = 0x80040000u;
        c.V0 = ps.ReadU32(c.V0 - 14412u);
        c.RA = 0x801B9190u;
        Dispatcher.Call(c, m, c.V0);
    loc_80078440:
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (c.S1 < c.V0) ? 1u : 0u;
        c.S0 = c.S1 + 72u;
        if (c.V0 == 0u) goto loc_800786E0;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.S0 - 32u);
            // Slots with a null update pointer are skipped. A slot still at step 0 runs
            // immediately, bypassing culling and every gate.
            if (c.V0 == 0u) goto loc_800786C4;
            c.V0 = ps.ReadU16(c.S0 - 28u);
            if (c.V0 == 0u) goto loc_800786B8;
            c.A1 = ps.ReadU32(c.S0 - 20u);
            c.V0 = 0x02000000u;
            // Flag bit 31 enables culling. Bit 30 selects a 64 margin (x -64..320, y -64..288);
            // otherwise the margin is 128 (x -128..384, y -128..352). Masking to 16 bits turns
            // negative coordinates into large values, so one unsigned compare checks both ends: x
            // = -64 gives 0, while -65 gives 65535 and fails.
            if ((int)c.A1 >= 0) goto loc_80078504;
            c.V0 = 0x40000000u;
            c.V0 = c.A1 & c.V0;
            c.A0 = ps.ReadU16(c.S0 - 70u);
            c.V1 = ps.ReadU16(c.S0 - 66u);
            if (c.V0 == 0u) goto loc_8007453C;
            c.V0 = c.A0 + 64u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (c.V0 < 385u) ? 1u : 0u;
            if (c.V0 == 0u) { c.V0 = c.V1 + 64u; goto loc_800785A0; }
            c.V0 = c.V1 + 64u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (c.V0 < 353u) ? 1u : 0u;
            if (c.V0 != 0u) { c.V0 = 0x02000000u; goto loc_80078504; }
            c.V0 = 0x02000000u;
            goto loc_800785A0;
        loc_8007453C:
            c.V0 = c.A0 + 128u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (c.V0 < 513u) ? 1u : 0u;
            if (c.V0 == 0u) { c.V0 = c.V1 + 128u; goto loc_800785A0; }
            c.V0 = c.V1 + 128u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (c.V0 < 481u) ? 1u : 0u;
            if (c.V0 == 0u) { c.V0 = 0x02000000u; goto loc_800785A0; }
            c.V0 = 0x02000000u;
        loc_80078504:
            c.V0 = c.A1 & c.V0;
            // With bit 25 set, the entity is also destroyed when y plus that halfword exceeds (the
            // other halfword << 8) + 128, compared as signed 16-bit values.
            if (c.V0 == 0u) { c.V0 = c.A1 & 15u; goto loc_80078578; }
            c.V0 = c.A1 & 15u;
            c.V0 = ps.ReadU16(c.S0 - 66u);
            c.A0 = 0x80070000u;
            c.A0 = ps.ReadU16(c.A0 + 12434u);
            c.V1 = 0x80070000u;
            c.V1 = ps.ReadU16(c.V1 + 12456u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 8;
            c.V1 = c.V1 + 128u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            c.V0 = c.A1 & 15u;
            if (c.V1 == 0u) goto loc_80078578;
        loc_800785A0:
            c.A0 = c.S1;
            c.RA = 0x801B9290u;
            DestroyEntity_np3(c, m);
            // A destroyed slot advances here and jumps past the normal advance, so it moves on
            // exactly one slot.
            c.S1 = c.S1 + 188u;
            goto loc_800786C8;
        loc_80078578:
            c.V1 = c.A1 & 1u;
            // While the flags' low nibble is nonzero, the halfword table entry (+73)*2 + bit 0
            // goes to +22. Each decrement flips bit 0, so the two entries alternate, and it never
            // borrows past the nonzero nibble. At 0, +22 takes the value saved at +106, and +106
            // is cleared.
            if (c.V0 == 0u) goto loc_80078664;
            c.V0 = ps.ReadU8(c.S0 + 1u);
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 | c.V1;
            c.V0 = c.V0 << 1;
            c.V1 = ps.ReadU32(c.S0 - 20u);
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU16(c.At + 5708u);
            c.V1 = c.V1 - 1u;
            ps.WriteU32(c.S0 - 20u, c.V1);
            c.V1 = c.V1 & 15u;
            ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
            if (c.V1 != 0u) goto loc_80078664;
            c.V0 = ps.ReadU16(c.S0 + 34u);
            ps.WriteU16(c.S0 + 34u, (ushort)0u);
            ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
        loc_80078664:
            c.V0 = 0x20000000u;
            // Bit 29 without bit 28 skips the update, without destroying the entity, while it is
            // outside the 64-margin window.
            c.V0 = c.A1 & c.V0;
            if (c.V0 == 0u) { c.V0 = 0x10000000u; goto loc_800786B0; }
            c.V0 = 0x10000000u;
            c.V0 = c.A1 & c.V0;
            if (c.V0 != 0u) goto loc_800786B0;
            c.V0 = ps.ReadU16(c.S0 - 70u);
            c.V0 = c.V0 + 64u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (c.V0 < 385u) ? 1u : 0u;
            if (c.V0 == 0u) goto loc_800786C4;
            c.V0 = ps.ReadU16(c.S0 - 66u);
            c.V0 = c.V0 + 64u;
            c.V0 = c.V0 & 65535u;
            c.V0 = (c.V0 < 353u) ? 1u : 0u;
            if (c.V0 == 0u) goto loc_800786C4;
        loc_800786B0:
            c.V0 = (uint)(short)ps.ReadU16(c.S0 + 16u);
            c.V1 = c.V0;
            // A nonzero signed halfword at +88 counts down by one each frame. Until it reaches 0,
            // the update is skipped unless flag bit 20 is set.
            if (c.V0 == 0u) goto loc_80078618;
            c.V0 = c.V1 - 1u;
            ps.WriteU16(c.S0 + 16u, (ushort)c.V0);
            c.V0 = 0x100000u;
            c.V0 = c.A1 & c.V0;
            if (c.V0 == 0u) goto loc_800786C4;
        loc_80078618:
            c.V0 = 0x80090000u;
            // While this word is nonzero, entities with either bit of 0x2100 run. Those with 0x200
            // run when the low two bits of the other word are zero, and all others wait.
            c.V0 = ps.ReadU32(c.V0 + 29692u);
            if (c.V0 == 0u) { c.V0 = c.A1 & 8448u; goto loc_800786B8; }
            c.V0 = c.A1 & 8448u;
            if (c.V0 != 0u) { c.V0 = c.A1 & 512u; goto loc_800786B8; }
            c.V0 = c.A1 & 512u;
            if (c.V0 == 0u) goto loc_800786C4;
            c.V0 = 0x80040000u;
            c.V0 = ps.ReadU32(c.V0 - 14140u);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u) goto loc_800786C4;
        loc_800786B8:
            c.V0 = ps.ReadU32(c.S0 - 32u);
            c.At = 0x80070000u;
            // Stored before each call, so during an update this global holds the slot being
            // updated.
            ps.WriteU32(c.At - 15432u, c.S1);
            c.A0 = c.S1;
            c.RA = 0x801B93B0u;
            Dispatcher.Call(c, m, c.V0);
            // Cleared after every update, so values at +68 and +72 last only until the entity's
            // update returns.
            ps.WriteU16(c.S0 - 4u, (ushort)0u);
            ps.WriteU8(c.S0, (byte)0u);
        loc_800786C4:
            c.S1 = c.S1 + 188u;
        loc_800786C8:
            c.V0 = 0x80080000u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (c.S1 < c.V0) ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.S0 = c.S0 + 188u;
        }
        c.S0 = c.S0 + 188u;
    loc_800786E0:
        c.RA = ps.ReadU32(c.SP + 32u);
        c.S1 = ps.ReadU32(c.SP + 28u);
        c.S0 = ps.ReadU32(c.SP + 24u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Same slot walk, but without the timers, countdown, culling or gates. Step-0 slots always
    /// run; later ones run only with flag bit 16 set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_np3(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = 0x80070000u;
        c.S1 = c.S1 + 25304u;
        c.V0 = 0x80080000u;
        c.V0 = c.V0 - 4136u;
        c.V0 = (c.S1 < c.V0) ? 1u : 0u;
        ps.WriteU32(c.SP + 28u, c.RA);
        ps.WriteU32(c.SP + 24u, c.S2);
        ps.WriteU32(c.SP + 16u, c.S0);
        if (c.V0 == 0u) goto loc_80078C9C;
        c.S2 = 0x80180000u;
        c.S2 = c.S2 + 5708u;
        c.S0 = c.S1 + 72u;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = ps.ReadU32(c.S0 - 32u);
            if (c.V0 == 0u) goto loc_80078C5C;
            c.V0 = ps.ReadU16(c.S0 - 28u);
            if (c.V0 == 0u) { c.V0 = 0x10000u; goto loc_80078C2C; }
            c.V0 = 0x10000u;
            c.V1 = ps.ReadU32(c.S0 - 20u);
            c.V0 = c.V1 & c.V0;
            if (c.V0 == 0u) { c.V0 = c.V1 & 15u; goto loc_80078C5C; }
            c.V0 = c.V1 & 15u;
            if (c.V0 == 0u) goto loc_80078C2C;
            c.V0 = ps.ReadU8(c.S0 + 1u);
            // Only bit 0 is used, and the low halfword of the little-endian flags word holds the
            // same bit.
            c.V1 = ps.ReadU16(c.S0 - 20u);
            c.V0 = c.V0 << 1;
            c.V1 = c.V1 & 1u;
            c.V0 = c.V0 | c.V1;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.S2;
            c.V1 = ps.ReadU32(c.S0 - 20u);
            c.V0 = ps.ReadU16(c.V0);
            c.V1 = c.V1 - 1u;
            ps.WriteU32(c.S0 - 20u, c.V1);
            c.V1 = c.V1 & 15u;
            ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
            if (c.V1 != 0u) goto loc_80078C2C;
            c.V0 = ps.ReadU16(c.S0 + 34u);
            ps.WriteU16(c.S0 + 34u, (ushort)0u);
            ps.WriteU16(c.S0 - 50u, (ushort)c.V0);
        loc_80078C2C:
            c.V0 = ps.ReadU32(c.S0 - 32u);
            c.At = 0x80070000u;
            ps.WriteU32(c.At - 15432u, c.S1);
            c.A0 = c.S1;
            c.RA = 0x801B94B4u;
            Dispatcher.Call(c, m, c.V0);
            ps.WriteU16(c.S0 - 4u, (ushort)0u);
            ps.WriteU8(c.S0, (byte)0u);
        loc_80078C5C:
            c.S1 = c.S1 + 188u;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 - 4136u;
            c.V0 = (c.S1 < c.V0) ? 1u : 0u;
            if (c.V0 == 0u) break;
            c.S0 = c.S0 + 188u;
        }
        c.S0 = c.S0 + 188u;
    loc_80078C9C:
        c.RA = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

#if false // Left out of the build (see README): needs HitDetection_np3_Impl, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_np3(CpuContext c, IMemory m) {
// When the widescreen hook returns false, the original hit detection is skipped.
if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) return;
        HitDetection_np3_Impl(c, m);
    }
#endif
}
