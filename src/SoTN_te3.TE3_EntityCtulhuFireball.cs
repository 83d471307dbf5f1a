/*
 * Two per-frame update routines operate on an entity record whose address arrives in A0 and is
 * kept in S1 throughout, with fields reached as fixed offsets and an attached chain of 52-byte
 * primitive records. Each call saves the registers it uses on the stack, then restores them before
 * returning. TE3_EntityCtulhuFireball sets up one textured quad on its first pass, then each frame
 * animates the entity and fits the quad around the entity position. When its +52 flag bit 256 is
 * set, it may spawn a follow-up entity and then destroys itself. TE3_EntityCtulhuIceShockwave
 * steps through three states (setup, travel, fade), keeps spawning and aging quads from its chain,
 * and destroys itself once it fades out or passes a horizontal bound.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_te3 {

    /// <summary>
    /// Fireball update, run once per frame. A zero halfword at entity +44 selects the one-time
    /// setup path; every call then falls through to the per-frame quad placement at L_8016FA78.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntityCtulhuFireball(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Reserves a 32-byte frame and stores S1, RA and S0 in it; they are reloaded at the shared
        // exit before SP is restored.
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 24u, c.RA);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = mem.ReadU16(c.S1 + 44u);
        if (c.V0 != 0u) goto L_8016FA78;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2516u;
        c.RA = 2149380892u;
        TE3_InitializeEntity(c, m);
        c.S0 = mem.ReadU16(c.S1 + 30u);
        c.V1 = mem.ReadU16(c.S1 + 20u);
        c.V0 = 4u;
        mem.WriteU8(c.S1 + 25u, (byte)c.V0);
        // Builds a heading from entity +30: negated when entity +20 is nonzero, otherwise offset
        // by 2048. The shift pair at the label then sign-extends it to 16 bits so rcos and rsin
        // get a signed angle.
        if (c.V1 == 0u) goto L_8016F9B4;
        c.S0 = 0u - c.S0;
        goto L_8016F9B8;
    L_8016F9B4:
        c.S0 = c.S0 + 2048u;
    L_8016F9B8:
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149380940u;
        SoTN_main.rcos(c, m);
        // rcos and rsin results are each scaled by 48 (3x, then shifted left by 4), so a result of
        // 4096 stores 196608. The cosine product goes to +8 and the sine product to +12.
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 4;
        mem.WriteU32(c.S1 + 8u, c.V1);
        c.RA = 2149380964u;
        SoTN_main.rsin(c, m);
        c.A0 = 4u;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 4;
        mem.WriteU32(c.S1 + 12u, c.V1);
        // Allocates through a function pointer read from a fixed address, passing A0 = 4 and A1 =
        // 1. The 16-bit sign-extended result is an index, and -1 jumps straight to the destroy
        // path.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14668u);
        c.A1 = 1u;
        c.RA = 2149381004u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A1 == c.V0) {
            c.V0 = c.A1 << 1;
            goto L_8016FB78;
        }
        // Multiplies the index by 52 (2x, +1, 4x, +1, 4x) and adds a table base. For example,
        // index 2 gives base + 104. The index is stored at +100, the record address at +124, and
        // bit 8388608 is set in +52.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 27292u;
        c.A0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S1 + 100u, c.A1);
        mem.WriteU32(c.S1 + 124u, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 18u;
        // Initialises the quad record: colour/texture bytes in mirrored pairs, +14 from a global
        // halfword plus 1, +50 = 115, and a depth at +38 one below the entity's +36.
        mem.WriteU16(c.A0 + 26u, (ushort)c.V0);
        c.V1 = 2149056512u;
        c.V1 = mem.ReadU16(c.V1 + 2522u);
        c.V0 = 224u;
        mem.WriteU8(c.A0 + 36u, (byte)c.V0);
        mem.WriteU8(c.A0 + 12u, (byte)c.V0);
        c.V0 = 255u;
        mem.WriteU8(c.A0 + 48u, (byte)c.V0);
        mem.WriteU8(c.A0 + 24u, (byte)c.V0);
        c.V0 = 48u;
        mem.WriteU8(c.A0 + 25u, (byte)c.V0);
        mem.WriteU8(c.A0 + 13u, (byte)c.V0);
        c.V0 = 79u;
        mem.WriteU8(c.A0 + 49u, (byte)c.V0);
        mem.WriteU8(c.A0 + 37u, (byte)c.V0);
        c.V1 = c.V1 + 1u;
        mem.WriteU16(c.A0 + 14u, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S1 + 36u);
        c.V1 = 115u;
        mem.WriteU16(c.A0 + 50u, (ushort)c.V1);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.A0 + 38u, (ushort)c.V0);
    L_8016FA78:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 8780u;
        c.A1 = c.S1;
        c.RA = 2149381184u;
        TE3_AnimateEntity(c, m);
        c.RA = 2149381192u;
        func_801BE058(c, m);
        // Writes the four corner pairs (8/10, 20/22, 32/34, 44/46) as a 48-unit square centred on
        // entity +2 and +6. For example, +2 = 100 and +6 = 80 give x 76..124 and y 56..104.
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.A0 = mem.ReadU32(c.S1 + 124u);
        c.V0 = c.V0 - 24u;
        mem.WriteU16(c.A0 + 32u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 + 24u;
        mem.WriteU16(c.A0 + 44u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14252u);
        c.V0 = c.V0 - 24u;
        mem.WriteU16(c.A0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 10u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.V1 = c.V1 & 1u;
        c.V0 = c.V0 + 24u;
        mem.WriteU16(c.A0 + 46u, (ushort)c.V0);
        mem.WriteU16(c.A0 + 34u, (ushort)c.V0);
        // Bit 0 of a global word picks 115 or 8 for the quad's +50 field on this frame.
        if (c.V1 == 0u) goto L_8016FB28;
        c.V0 = 115u;
        goto L_8016FB2C;
    L_8016FB28:
        c.V0 = 8u;
    L_8016FB2C:
        mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
        // With flag bit 256 in +52 clear, the entity simply lives on. With it set, a search over a
        // fixed range may return a free slot. If it does, an entity is created from this one and
        // its +48 is set to 2. The fireball is destroyed either way.
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) goto L_8016FC00;
        c.A0 = 2148007936u;
        c.A0 = c.A0 - 11512u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149381332u;
        Dispatcher.Call(c, m, 2149312360u);
        c.S0 = c.V0;
        if (c.S0 == 0u) goto L_8016FB74;
        c.A0 = 2u;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149381356u;
        TE3_CreateEntityFromEntity(c, m);
        c.V0 = 2u;
        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
    L_8016FB74:
        c.A0 = 2u;
    L_8016FB78:
        c.A0 = c.S1;
        c.RA = 2149381372u;
        TE3_DestroyEntity(c, m);
    L_8016FC00:
        c.RA = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Ice shockwave update. Entity +44 selects the state: 0 runs setup and then continues into the
    /// state-1 travel code in the same call; 1 is travel; 2 is fade. Any other value only runs the
    /// shared quad-aging loop and bounds check.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntityCtulhuIceShockwave(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Bit 0 of a global word chooses a global halfword or that value plus 1 for entity +22. S0
        // is saved in both branches because the 56-byte frame holds S0 through S3 and RA.
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14252u);
        c.SP = c.SP - 56u;
        mem.WriteU32(c.SP + 36u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 48u, c.RA);
        mem.WriteU32(c.SP + 44u, c.S3);
        mem.WriteU32(c.SP + 40u, c.S2);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) goto L_801CF6E8;
        mem.WriteU32(c.SP + 32u, c.S0);
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU16(c.V0 + 2534u);
        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
        goto L_801CF6F8;
    L_801CF6E8:
        mem.WriteU32(c.SP + 32u, c.S0);
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU16(c.V0 + 2534u);
        c.V0 = c.V0 + 1u;
        mem.WriteU16(c.S1 + 22u, (ushort)c.V0);
    L_801CF6F8:
        c.V1 = mem.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) goto L_801CF7C8;
        c.V0 = c.V1 < 2 ? 1u : 0u;
        if (c.V0 == 0u) goto L_801CF718;
        if (c.V1 != 0u) goto L_801CFD04;
        goto L_801CF744;
    L_801CF718:
        c.V0 = 2u;
        if (c.V1 != c.V0) goto L_801CFD04;
        goto L_801CFA98;
    L_801CF744:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2528u;
        c.RA = 2149381552u;
        TE3_InitializeEntity(c, m);
        c.A0 = 4u;
        c.V0 = 44u;
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
        c.V0 = 7u;
        mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
        c.V0 = 48u;
        mem.WriteU8(c.S1 + 24u, (byte)c.V0);
        c.V0 = 2u;
        mem.WriteU8(c.S1 + 25u, (byte)c.V0);
        c.V0 = 256u;
        mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14668u);
        c.A1 = 128u;
        c.RA = 2149381616u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 == c.V0) {
            c.V0 = c.A0 << 1;
            goto L_801CFE94;
        }
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 27292u;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S1 + 100u, c.A0);
        mem.WriteU32(c.S1 + 124u, c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52u, c.V0);
        if (c.S0 == 0u) goto L_801CF7C8;
        // Walks the chain through the next pointer at offset 0, clearing each record's +43 state
        // and setting +50 = 8. Depth +38 becomes entity +36 plus 65535, which truncates to one
        // less: +36 = 10 gives 9.
        c.A0 = 65535u;
        c.V1 = 8u;
    L_801CF7B8:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        mem.WriteU8(c.S0 + 43u, (byte)0);
        c.V0 = mem.ReadU16(c.S1 + 36u);
        mem.WriteU16(c.S0 + 50u, (ushort)c.V1);
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0u) goto L_801CF7B8;
    L_801CF7C8:
        c.V0 = mem.ReadU16(c.S1 + 20u);
        if (c.V0 == 0u) goto L_801CF7D8;
        c.V0 = 262144u;
        goto L_801CF7DC;
    L_801CF7D8:
        c.V0 = 4294705152u;
    L_801CF7DC:
        mem.WriteU32(c.S1 + 8u, c.V0);
        c.RA = 2149381764u;
        func_801BE058(c, m);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14252u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) goto L_801CF7F0;
        c.V0 = 264u;
        goto L_801CF7F4;
    L_801CF7F0:
        c.V0 = 248u;
    L_801CF7F4:
        mem.WriteU16(c.S1 + 28u, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S1 + 160u);
        if (c.V0 != 0u) goto L_801CF8AC;
        c.A0 = mem.ReadU32(c.S1 + 124u);
        c.RA = 2149381824u;
        TE3_FindFirstUnkPrim(c, m);
        mem.WriteU32(c.S1 + 160u, c.V0);
        c.S0 = c.V0;
        if (c.S0 == 0u) goto L_801CF8AC;
        c.V0 = 8u;
        mem.WriteU8(c.S0 + 43u, (byte)c.V0);
        c.V0 = 26u;
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 501u;
        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = 4u;
        mem.WriteU8(c.S0 + 36u, (byte)c.V0);
        mem.WriteU8(c.S0 + 12u, (byte)c.V0);
        c.V0 = 28u;
        mem.WriteU8(c.S0 + 48u, (byte)c.V0);
        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
        c.V0 = 96u;
        mem.WriteU8(c.S0 + 49u, (byte)c.V0);
        mem.WriteU8(c.S0 + 37u, (byte)c.V0);
        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
        mem.WriteU8(c.S0 + 13u, (byte)c.V0);
        c.V0 = 128u;
        mem.WriteU8(c.S0 + 42u, (byte)c.V0);
        mem.WriteU8(c.S0 + 41u, (byte)c.V0);
        mem.WriteU8(c.S0 + 40u, (byte)c.V0);
        mem.WriteU8(c.S0 + 30u, (byte)c.V0);
        mem.WriteU8(c.S0 + 29u, (byte)c.V0);
        mem.WriteU8(c.S0 + 28u, (byte)c.V0);
        mem.WriteU8(c.S0 + 18u, (byte)c.V0);
        mem.WriteU8(c.S0 + 17u, (byte)c.V0);
        mem.WriteU8(c.S0 + 16u, (byte)c.V0);
        mem.WriteU8(c.S0 + 6u, (byte)c.V0);
        mem.WriteU8(c.S0 + 5u, (byte)c.V0);
        mem.WriteU8(c.S0 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 2u);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 + 40u;
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 36u);
        c.V0 = c.V0 - 1u;
        mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
        c.V0 = 23u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
    L_801CF8AC:
        c.V0 = mem.ReadU32(c.S1 + 160u);
        if (c.V0 == 0u) goto L_801CF8F0;
        c.S0 = mem.ReadU32(c.S1 + 160u);
        c.V1 = mem.ReadU16(c.S1 + 2u);
        c.A0 = mem.ReadU8(c.S0 + 37u);
        c.V0 = mem.ReadU16(c.S0 + 22u);
        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
        c.V0 = c.V0 - 12u;
        c.A0 = c.A0 + 4u;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = c.A0 < 121 ? 1u : 0u;
        if (c.V0 != 0u) goto L_801CF8E8;
        c.A0 = 120u;
        c.V0 = 2u;
        mem.WriteU8(c.S0 + 43u, (byte)c.V0);
        mem.WriteU32(c.S1 + 160u, 0u);
    L_801CF8E8:
        mem.WriteU8(c.S0 + 49u, (byte)c.A0);
        mem.WriteU8(c.S0 + 37u, (byte)c.A0);
    L_801CF8F0:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
        c.V1 = c.V0;
        if (c.V0 != 0u) goto L_801CFA28;
        c.A0 = mem.ReadU32(c.S1 + 124u);
        c.V0 = 2u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
        c.RA = 2149382160u;
        TE3_FindFirstUnkPrim(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0u) goto L_801CFA7C;
        // New quad in state 4: +19 and +31 start at 0 and are used as an animation index and a
        // hold counter. Corners span entity +2 ±16 (left and right swapped) and entity +6 from -24
        // to +48.
        c.V0 = 4u;
        mem.WriteU8(c.S0 + 43u, (byte)c.V0);
        c.V0 = 23u;
        mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
        c.V0 = 564u;
        mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
        c.V0 = 96u;
        mem.WriteU8(c.S0 + 19u, (byte)0);
        mem.WriteU8(c.S0 + 31u, (byte)0);
        mem.WriteU8(c.S0 + 42u, (byte)c.V0);
        mem.WriteU8(c.S0 + 41u, (byte)c.V0);
        mem.WriteU8(c.S0 + 40u, (byte)c.V0);
        mem.WriteU8(c.S0 + 30u, (byte)c.V0);
        mem.WriteU8(c.S0 + 29u, (byte)c.V0);
        mem.WriteU8(c.S0 + 28u, (byte)c.V0);
        mem.WriteU8(c.S0 + 18u, (byte)c.V0);
        mem.WriteU8(c.S0 + 17u, (byte)c.V0);
        mem.WriteU8(c.S0 + 16u, (byte)c.V0);
        mem.WriteU8(c.S0 + 6u, (byte)c.V0);
        mem.WriteU8(c.S0 + 5u, (byte)c.V0);
        mem.WriteU8(c.S0 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 + 16u;
        mem.WriteU16(c.S0 + 32u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 - 16u;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 - 24u;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 + 48u;
        mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 36u);
        c.V0 = 55u;
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 38u, (ushort)c.V1);
        goto L_801CFA7C;
    L_801CFA28:
        c.V0 = c.V1 - 1u;
        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
    L_801CFA7C:
        c.V0 = mem.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) goto L_801CFD04;
        c.V0 = 128u;
        c.V1 = mem.ReadU16(c.S1 + 44u);
        mem.WriteU8(c.S1 + 108u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 25u);
        mem.WriteU16(c.S1 + 60u, (ushort)0);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 | 8u;
        mem.WriteU8(c.S1 + 25u, (byte)c.V0);
        mem.WriteU16(c.S1 + 44u, (ushort)c.V1);
        goto L_801CFD04;
    L_801CFA98:
        c.RA = 2149382424u;
        func_801BE058(c, m);
        c.A0 = mem.ReadU32(c.S1 + 8u);
        c.V0 = mem.ReadU8(c.S1 + 108u);
        c.V1 = mem.ReadU16(c.S1 + 28u);
        c.A1 = c.A0;
        c.V0 = c.V0 + 248u;
        c.V1 = c.V1 + 24u;
        mem.WriteU8(c.S1 + 108u, (byte)c.V0);
        if ((int)c.A0 < 0) goto L_801CFAE8;
        mem.WriteU16(c.S1 + 28u, (ushort)c.V1);
        goto L_801CFAF0;
    L_801CFAE8:
        mem.WriteU16(c.S1 + 28u, (ushort)c.V1);
        c.A1 = c.A0 + 7u;
    L_801CFAF0:
        c.V0 = (uint)((int)c.A1 >> 3);
        c.V1 = 2147745792u;
        c.V1 = mem.ReadU32(c.V1 - 14252u);
        c.V0 = c.A0 - c.V0;
        c.V1 = c.V1 & 1u;
        mem.WriteU32(c.S1 + 8u, c.V0);
        if (c.V1 == 0u) goto L_801CFB10;
        mem.WriteU16(c.S1 + 86u, (ushort)0);
        goto L_801CFB34;
    L_801CFB10:
        c.V0 = 44u;
        mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
    L_801CFB34:
        c.V0 = mem.ReadU8(c.S1 + 108u);
        if (c.V0 == 0u) goto L_801CFE94;
    L_801CFD04:
        c.S0 = mem.ReadU32(c.S1 + 124u);
        if (c.S0 == 0u) goto L_801CFE34;
        c.S2 = 28u;
        c.S3 = 4u;
    L_801CFB90:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 50u);
        c.V0 = c.V0 & 8u;
        if (c.V0 != 0u) goto L_801CFE24;
        c.V0 = 2u;
        c.V1 = mem.ReadU8(c.S0 + 43u);
        if (c.V1 != c.V0) goto L_801CFCB0;
        // State-2 (released rising) quads dim by 5 and swap the 4/28 colour bytes on bit 0 of the
        // global word. Their top edge sinks by 3 and +37/+49 shrink by 1.
        c.A0 = c.S0;
        c.A1 = 5u;
        c.RA = 2149382592u;
        TE3_PrimDecreaseBrightness(c, m);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14252u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) goto L_801CFD84;
        c.V0 = 4u;
        mem.WriteU8(c.S0 + 36u, (byte)c.S3);
        mem.WriteU8(c.S0 + 12u, (byte)c.S3);
        mem.WriteU8(c.S0 + 48u, (byte)c.S2);
        mem.WriteU8(c.S0 + 24u, (byte)c.S2);
        goto L_801CFDB4;
    L_801CFD84:
        c.V0 = 4u;
        mem.WriteU8(c.S0 + 36u, (byte)c.S2);
        mem.WriteU8(c.S0 + 12u, (byte)c.S2);
        mem.WriteU8(c.S0 + 48u, (byte)c.V0);
        mem.WriteU8(c.S0 + 24u, (byte)c.V0);
    L_801CFDB4:
        c.V0 = mem.ReadU16(c.S0 + 22u);
        c.V1 = mem.ReadU8(c.S0 + 49u);
        c.V0 = c.V0 + 3u;
        c.V1 = c.V1 - 1u;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
        mem.WriteU8(c.S0 + 49u, (byte)c.V1);
        mem.WriteU8(c.S0 + 37u, (byte)c.V1);
        // Entity +10, sign-extended and halved (shift 16 then 17), widens the bottom edge: x at
        // +32 moves by minus half and x at +44 by plus half. For example, +10 = -4 moves +32 by
        // +2. The top x pair then copies the bottom, offset by 4 when +32 already equals +8.
        c.V0 = mem.ReadU16(c.S1 + 10u);
        c.V1 = mem.ReadU16(c.S0 + 32u);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 17);
        c.V1 = c.V1 - c.V0;
        mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S1 + 10u);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 17);
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 32u);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 8u);
        c.A0 = c.V1;
        if (c.V0 == c.V1) goto L_801CFE10;
        c.V0 = mem.ReadU16(c.S0 + 44u);
        mem.WriteU16(c.S0 + 8u, (ushort)c.A0);
        mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
        goto L_801CFC70;
    L_801CFE10:
        c.V1 = mem.ReadU16(c.S0 + 44u);
        c.V0 = c.A0 + 4u;
        mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
        c.V1 = c.V1 + 4u;
        mem.WriteU16(c.S0 + 20u, (ushort)c.V1);
    L_801CFC70:
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 10u);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 34u);
        c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
        if (c.V0 != 0u) goto L_801CFCA0;
        c.V0 = mem.ReadU8(c.S0 + 37u);
        c.V1 = mem.ReadU8(c.S0 + 13u);
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if (c.V0 == 0u) goto L_801CFCB0;
    L_801CFCA0:
        c.V0 = 8u;
        mem.WriteU8(c.S0 + 43u, (byte)0);
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
    L_801CFCB0:
        c.V0 = mem.ReadU8(c.S0 + 43u);
        if (c.V0 != c.S3) goto L_801CFE24;
        c.A0 = c.S0;
        c.A1 = 4u;
        c.RA = 2149382868u;
        TE3_PrimDecreaseBrightness(c, m);
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 34u);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 10u);
        c.V0 = c.V0 - c.V1;
        c.V0 = (int)c.V0 < 33 ? 1u : 0u;
        if (c.V0 != 0u) goto L_801CFD30;
        c.V0 = mem.ReadU16(c.S0 + 22u);
        c.V0 = c.V0 + 2u;
        mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
    L_801CFD30:
        c.V0 = mem.ReadU8(c.S0 + 31u);
        if (c.V0 != 0u) goto L_801CFE14;
        c.V0 = mem.ReadU8(c.S0 + 19u);
        c.V0 = c.V0 + 1u;
        mem.WriteU8(c.S0 + 19u, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 19u);
        c.V0 = c.V0 < 14u ? 1u : 0u;
        if (c.V0 != 0u) goto L_801CFD6C;
        c.V0 = 8u;
        mem.WriteU8(c.S0 + 43u, (byte)0);
        mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
    L_801CFD6C:
        c.V0 = mem.ReadU8(c.S0 + 19u);
        c.V0 = c.V0 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 5136u);
        c.V0 = c.V0 + 16u;
        c.V1 = mem.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        mem.WriteU8(c.S0 + 36u, (byte)c.V1);
        mem.WriteU8(c.S0 + 12u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        mem.WriteU8(c.S0 + 25u, (byte)c.V1);
        mem.WriteU8(c.S0 + 13u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0);
        mem.WriteU8(c.S0 + 48u, (byte)c.V1);
        mem.WriteU8(c.S0 + 24u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.V0 + 2u);
        c.V0 = 3u;
        mem.WriteU8(c.S0 + 31u, (byte)c.V0);
        mem.WriteU8(c.S0 + 49u, (byte)c.V1);
        mem.WriteU8(c.S0 + 37u, (byte)c.V1);
        goto L_801CFE24;
    L_801CFE14:
        c.V0 = mem.ReadU8(c.S0 + 31u);
        c.V0 = c.V0 + 255u;
        mem.WriteU8(c.S0 + 31u, (byte)c.V0);
    L_801CFE24:
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0u) goto L_801CFB90;
    L_801CFE34:
        c.V0 = mem.ReadU32(c.S1 + 8u);
        if ((int)c.V0 <= 0) goto L_801CFE7C;
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.V0 = (int)c.V0 < 385 ? 1u : 0u;
        if (c.V0 != 0u) goto L_801CFEB8;
        goto L_801CFE94;
    L_801CFE7C:
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 2u);
        c.V0 = (int)c.V0 < -128 ? 1u : 0u;
        if (c.V0 == 0u) goto L_801CFEB8;
    L_801CFE94:
        c.A0 = c.S1;
        c.RA = 2149383184u;
        TE3_DestroyEntity(c, m);
    L_801CFEB8:
        c.RA = mem.ReadU32(c.SP + 48u);
        c.S3 = mem.ReadU32(c.SP + 44u);
        c.S2 = mem.ReadU32(c.SP + 40u);
        c.S1 = mem.ReadU32(c.SP + 36u);
        c.S0 = mem.ReadU32(c.SP + 32u);
        c.SP = c.SP + 56u;
    }
}
