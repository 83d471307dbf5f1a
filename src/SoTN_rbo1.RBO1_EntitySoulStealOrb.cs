/*
 * Runs per-frame updates for three kinds of entity. Each routine gets its entity's address in A0
 * and keeps it in a saved register. Two of them branch on the halfword at +44: 0 runs one-time
 * setup and 1 runs the per-frame update. The first two claim a slot index by calling a function
 * pointer read from a fixed address, store that index at +100, and work on 52-byte records at 52 ×
 * index in a shared array. When no slot comes back, the entity destroys itself. The third picks a
 * 20-byte parameter row by the halfword at +48 and animates from it. All three read and write
 * memory by raw offsets, and they pass arguments to callees in A0–A2 through the shared
 * CpuContext, with results coming back in V0.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        /// <summary>
        /// The step at +44 selects setup (0) or update (1). In setup, the entity gets a slot and a
        /// starting angle toward the fixed target entity at 2147942400+13272. In update, it turns
        /// toward that target and refreshes its slot record each frame until the byte at +72
        /// becomes nonzero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntitySoulStealOrb(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // Reserves a 32-byte frame and saves S1, RA and S0. The entity pointer moves into S1
            // because A0 is overwritten by every call's arguments.
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 16u, c.S0);
            // Zero runs setup. One runs the update. Any other value falls through to the epilogue
            // without touching the entity.
            c.V1 = ps.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                c.A0 = 4u;
                // Loads a function pointer from a fixed address and calls it with A0=4 and A1=1.
                // The V0 result is used as the slot index.
                c.V0 = ps.ReadU32(2147745792u - 14408u);
                c.A1 = 1u;
                // RA is set before each call so the context holds a return address; callees save
                // and restore it the same way this prologue does.
                c.RA = 0x8019F5ACu;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits of the result. A result of 0xFFFF becomes -1
                // (4294967295 as a uint), which means no slot, so the entity is destroyed instead
                // of set up.
                c.V0 = (uint)((long)(c.V0 & 0xFFFFu) << 16);
                c.S0 = (uint)((int)(c.V0) >> 16);
                c.V0 = 4294967295u;
                if (c.S0 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x8019F718u;
                    DestroyEntity_rbo1(c, m);
                }
                else
                {
                    c.A0 = 2149056512u + 1076;
                    c.RA = 0x8019F5D0u;
                    RBO1_InitializeEntity(c, m);
                    c.A0 = c.S1;
                    c.A1 = 2147942400u + 13272;
                    // Multiplies by 52 using shifts and adds: (S0*2+S0)*4 = 12*S0, then +S0 =
                    // 13*S0, then *4 = 52*S0. For example, slot 3 gives 156, so the 8 lands at
                    // offset 28702 of slot 3's record.
                    c.V0 = c.S0 << 1;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 8u;
                    c.At = 2148007936u + c.V0;
                    ps.WriteU16(c.At + 28702u, (ushort)c.V1);
                    c.V0 = (uint)ps.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    // Keeps the slot index at +100 so the update step can find the same record.
                    // Also clears +84 and sets bit 0x800000 in the flag word at +52 without
                    // disturbing the other bits.
                    ps.WriteU32(c.S1 + 100u, c.S0);
                    ps.WriteU16(c.S1 + 84u, (ushort)0);
                    c.V0 = c.V0 | c.V1;
                    ps.WriteU32(c.S1 + 52u, c.V0);
                    c.RA = 0x8019F61Cu;
                    // The angle from this entity to the entity addressed by A1 comes back in V0
                    // and is kept in S0 across the calls below.
                    RBO1_GetAngleBetweenEntities(c, m);
                    c.S0 = c.V0;
                    // A2 becomes 1 when the signed halfword at +6 is below 113. V1 becomes 1 when
                    // the signed halfword at +2 is below the target's signed halfword at its own
                    // offset 2.
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 6u);
                    c.A0 = (uint)(short)ps.ReadU16(2147942400u + 13274u);
                    c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
                    c.V1 = (uint)(short)ps.ReadU16(c.S1 + 2u);
                    c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                    // A1 ends up equal to A2 when +2 is below the target's value, and equal to A2
                    // XOR 1 otherwise. Together, the two tests decide whether the table value is
                    // subtracted from the angle or added to it.
                    if (c.V1 == 0u)
                    {
                        c.A1 = c.A2 ^ 1;
                    }
                    else
                    {
                        c.A1 = c.A2 ^ 1;
                        c.A1 = c.A2;
                    }
                    c.V0 = c.A1 & 0xFFFFu;
                    if (c.V0 != 0u)
                    {
                        c.RA = 0x8019F65Cu;
                        // The low 3 bits of the result pick one of eight halfwords, two bytes
                        // apart, at 2149056512+5120. For example, a result of 13 gives 13 & 7 = 5,
                        // which is byte offset 10.
                        Dispatcher.Call(c, m, 2149142852u);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u + c.V0;
                        c.V0 = ps.ReadU16(c.At + 5120u);
                        c.V0 = c.S0 - c.V0;
                    }
                    else
                    {
                        c.RA = 0x8019F680u;
                        Dispatcher.Call(c, m, 2149142852u);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u + c.V0;
                        c.V0 = ps.ReadU16(c.At + 5120u);
                        c.V0 = c.V0 + c.S0;
                    }
                    // Stores the adjusted angle at +124, seeds +128 with 1024, and clears +126 and
                    // +60. The update step grows +126 and +128 from these starting values.
                    ps.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 1024u;
                    ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                    ps.WriteU16(c.S1 + 126u, (ushort)0);
                    ps.WriteU16(c.S1 + 60u, (ushort)0);
                }
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    // The counter at +130 advances on every update. On the update where it reaches
                    // 16, +60 is set to 1; the compare uses the sign-extended 16-bit value.
                    c.V1 = 16u;
                    c.V0 = ps.ReadU16(c.S1 + 130u);
                    c.V0 = c.V0 + 1u;
                    ps.WriteU16(c.S1 + 130u, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != c.V1)
                    {
                        c.V0 = 1u;
                    }
                    else
                    {
                        c.V0 = 1u;
                        ps.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    }
                    // A zero byte at +72 keeps the entity moving. Any other value takes the else
                    // branch, which may mark two shared halfwords and then destroys the entity.
                    c.V0 = ps.ReadU8(c.S1 + 72u);
                    if (c.V0 == 0u)
                    {
                        // While the signed halfword at +26 is below 256, +28 grows by 16 and the
                        // sum is written to both +28 and +26. For example, +28 = 100 makes both
                        // fields 116, so +26 follows +28 rather than its own old value.
                        c.V0 = (uint)(short)ps.ReadU16(c.S1 + 26u);
                        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 28u);
                            c.V0 = c.V0 + 16u;
                            ps.WriteU16(c.S1 + 28u, (ushort)c.V0);
                            ps.WriteU16(c.S1 + 26u, (ushort)c.V0);
                        }
                        // +126 rises by 2 per frame until it reaches 512, and +128 rises by 4
                        // until it reaches 2048. Both compares are unsigned, so starting from 0
                        // and 1024 each stops after 256 frames.
                        c.V0 = ps.ReadU16(c.S1 + 126u);
                        c.V0 = (uint)(c.V0 < 512u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 126u);
                            c.V0 = c.V0 + 2u;
                            ps.WriteU16(c.S1 + 126u, (ushort)c.V0);
                        }
                        c.V0 = ps.ReadU16(c.S1 + 128u);
                        c.V0 = (uint)(c.V0 < 2048u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.V0 = ps.ReadU16(c.S1 + 128u);
                            c.V0 = c.V0 + 4u;
                            ps.WriteU16(c.S1 + 128u, (ushort)c.V0);
                        }
                        c.A1 = 2147942400u + 13272;
                        c.A0 = c.S1;
                        c.RA = 0x8019F7A0u;
                        // GetNormalizedAngle receives +126 in A0, the current +124 in A1 and the
                        // fresh target angle in A2. Its result replaces +124 and is passed,
                        // together with +128, to UnkEntityFunc0.
                        RBO1_GetAngleBetweenEntities(c, m);
                        c.A0 = ps.ReadU16(c.S1 + 126u);
                        c.A1 = ps.ReadU16(c.S1 + 124u);
                        c.A2 = c.V0 & 0xFFFFu;
                        c.RA = 0x8019F7B0u;
                        RBO1_GetNormalizedAngle(c, m);
                        c.A1 = ps.ReadU16(c.S1 + 128u);
                        c.A0 = c.V0 & 0xFFFFu;
                        ps.WriteU16(c.S1 + 124u, (ushort)c.V0);
                        c.RA = 0x8019F7C0u;
                        RBO1_UnkEntityFunc0(c, m);
                        c.A0 = c.S1;
                        c.RA = 0x8019F7C8u;
                        // func_80198910 gets the entity in A0. AnimateEntity then gets the fixed
                        // address 2149056512+5232 in A0 and the entity in A1.
                        func_80198910(c, m);
                        c.A0 = 2149056512u + 5232u;
                        // Rebuilds the record address from the index saved at +100, as 52 × index
                        // from 2148007936+28652. S0+50 is therefore the same field that setup set
                        // to 8, and it is cleared at the end.
                        c.V1 = ps.ReadU32(c.S1 + 100u);
                        c.A1 = c.S1;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u + 28652u;
                        c.S0 = c.V0 + c.V1;
                        c.RA = 0x8019F7FCu;
                        RBO1_AnimateEntity(c, m);
                        c.V0 = 24u;
                        ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
                        c.V0 = 404u;
                        ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                        // Picks a row by the halfword at +86: ((v*8) - 8) masked to 16 bits, then
                        // doubled, so rows are 16 bytes and v = 1 selects the first. For example,
                        // v = 3 gives (24-8)*2 = 32. Each row is read as four halfwords and then
                        // four bytes, all two bytes apart.
                        c.V0 = ps.ReadU16(c.S1 + 86u);
                        c.V1 = 2149056512u + 5136u;
                        c.V0 = c.V0 << 3;
                        c.V0 = c.V0 - 8u;
                        c.V0 = c.V0 & 0xFFFFu;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.V1;
                        // The first pair is the entity's +2 and +6 plus the row's first two
                        // halfwords. The second pair is that first pair plus the row's next two
                        // halfwords. Each result is written to two offsets in the record.
                        c.V1 = ps.ReadU16(c.S1 + 2u);
                        c.A0 = ps.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        ps.WriteU16(c.S0 + 32u, (ushort)c.V1);
                        ps.WriteU16(c.S0 + 8u, (ushort)c.V1);
                        c.V1 = ps.ReadU16(c.S1 + 6u);
                        c.A0 = ps.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        ps.WriteU16(c.S0 + 22u, (ushort)c.V1);
                        ps.WriteU16(c.S0 + 10u, (ushort)c.V1);
                        c.V1 = ps.ReadU16(c.S0 + 8u);
                        c.A0 = ps.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        ps.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        ps.WriteU16(c.S0 + 20u, (ushort)c.V1);
                        c.V1 = ps.ReadU16(c.S0 + 10u);
                        c.A0 = ps.ReadU16(c.V0);
                        c.V0 = c.V0 + 2u;
                        c.V1 = c.V1 + c.A0;
                        ps.WriteU16(c.S0 + 46u, (ushort)c.V1);
                        ps.WriteU16(c.S0 + 34u, (ushort)c.V1);
                        // The row's four bytes are copied unchanged, each into two record offsets.
                        // The entity's +36 halfword then goes to record +38, and record +50 is
                        // cleared.
                        c.V1 = ps.ReadU8(c.V0);
                        c.V0 = c.V0 + 2u;
                        ps.WriteU8(c.S0 + 36u, (byte)c.V1);
                        ps.WriteU8(c.S0 + 12u, (byte)c.V1);
                        c.V1 = ps.ReadU8(c.V0);
                        c.V0 = c.V0 + 2u;
                        ps.WriteU8(c.S0 + 25u, (byte)c.V1);
                        ps.WriteU8(c.S0 + 13u, (byte)c.V1);
                        c.V1 = ps.ReadU8(c.V0);
                        ps.WriteU8(c.S0 + 48u, (byte)c.V1);
                        ps.WriteU8(c.S0 + 24u, (byte)c.V1);
                        c.V0 = ps.ReadU8(c.V0 + 2u);
                        ps.WriteU8(c.S0 + 49u, (byte)c.V0);
                        ps.WriteU8(c.S0 + 37u, (byte)c.V0);
                        c.V0 = ps.ReadU16(c.S1 + 36u);
                        ps.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        ps.WriteU16(c.S0 + 50u, (ushort)0);
                    }
                    else
                    {
                        // The shared halfword is set to 1, and the one two bytes after it to 8,
                        // only while the first is still zero. Once it is set, later entities
                        // reaching here leave both alone and are simply destroyed.
                        c.V1 = 2147942400u + 12150;
                        c.V0 = ps.ReadU16(c.V1);
                        if (c.V0 != 0u)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            ps.WriteU16(c.V1, (ushort)c.V0);
                            c.V0 = 8u;
                            c.At = 2147942400u;
                            ps.WriteU16(c.At + 12152u, (ushort)c.V0);
                        }
                        c.A0 = c.S1;
                        c.RA = 0x8019F718u;
                        DestroyEntity_rbo1(c, m);
                    }
                }
                else
                {
                    // Any step other than 0 or 1 only loads a constant and returns, leaving the
                    // entity as it was.
                    c.V1 = 16u;
                }
            }
            // Restores RA, S1 and S0 and pops the frame, mirroring the prologue so the caller's
            // registers survive the calls made above.
            c.RA = (uint)ps.ReadU32(c.SP + 24u);
            c.S1 = (uint)ps.ReadU32(c.SP + 20u);
            c.S0 = (uint)ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Setup claims a slot and fills 12 consecutive 52-byte records from that slot onward. Each
        /// update counts down the entity's lifetime, optionally moves its +8 word, and advances all
        /// 12 records. The entity is destroyed when the countdown at +124 reaches zero.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityEnemyBlood(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            // The 40-byte frame saves RA and S0–S4. S2–S4 carry the loop counter, the angle base
            // and the +48 setting across the many calls made inside the loops.
            c.SP = c.SP - 40u;
            ps.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            ps.WriteU32(c.SP + 36u, c.RA);
            ps.WriteU32(c.SP + 32u, c.S4);
            ps.WriteU32(c.SP + 28u, c.S3);
            ps.WriteU32(c.SP + 24u, c.S2);
            ps.WriteU32(c.SP + 16u, c.S0);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
                c.A0 = 17u;
                // Calls a fixed-address function pointer with A0=17 and A1=12. The sign-extended
                // low halfword of the result is the first slot index, and -1 means there is none.
                c.V0 = ps.ReadU32(2147745792u - 14368u);
                c.A1 = 12u;
                c.RA = 0x8019F94Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = (uint)((long)(c.V0 & 0xFFFFu) << 16);
                c.S2 = (uint)((int)(c.V0) >> 16);
                c.V0 = 4294967295u;
                if (c.S2 == c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 0x8019FB50u;
                    DestroyEntity_rbo1(c, m);
                }
                else
                {
                    c.A0 = 2149056512u + 1076;
                    c.S3 = 768u;
                    c.RA = 0x8019F970u;
                    RBO1_InitializeEntity(c, m);
                    // S0 = 52 × index + 2148007936+28702 is the anchor that the setup loop writes
                    // around using negative offsets. For example, index 2 puts S0 at
                    // 2148007936+28806.
                    c.A0 = 2148007936u + 28702u;
                    c.V0 = c.S2 << 1;
                    c.V0 = c.V0 + c.S2;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S2;
                    ps.WriteU32(c.S1 + 100u, c.S2);
                    c.S2 = 12u;
                    c.V0 = c.V0 << 2;
                    c.S0 = c.V0 + c.A0;
                    // S4 holds the +48 value, which chooses between two angle ranges and two
                    // starting values for +8. S3 starts at 768, and S2 counts the 12 records.
                    c.S4 = (uint)ps.ReadU16(c.S1 + 48u);
                    c.V0 = 1u;
                    // The countdown at +124 starts at 48, so the 48th update destroys the entity.
                    // Setting +60 = 1 enables the branch that moves +8, and the 192 stored at +36
                    // is later copied into each record.
                    ps.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    c.V0 = 48u;
                    ps.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = 8u;
                    ps.WriteU8(c.S1 + 71u, (byte)c.V0);
                    c.V0 = 192u;
                    ps.WriteU16(c.S1 + 36u, (ushort)c.V0);
                    c.V0 = (uint)ps.ReadU32(c.S1 + 52u);
                    c.V1 = 8388608u;
                    ps.WriteU16(c.S1 + 84u, (ushort)0);
                    ps.WriteU8(c.S1 + 70u, (byte)0);
                    c.V0 = c.V0 | c.V1;
                    ps.WriteU32(c.S1 + 52u, c.V0);
                    while (true)
                    {
                        // Polls the runtime's interrupt state on each pass of the loop.
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.RA = 0x8019F9DCu;
                        // Two results masked to 0..7, minus 5, give offsets from -5 to +2. These
                        // are added to the entity's +2 and +6 to form the record's starting pair
                        // at S0-42 and S0-40. The words at S0-34 and S0-30 start at zero, and the
                        // bytes at S0-38 and S0-37 start at 4.
                        Dispatcher.Call(c, m, 2149142852u);
                        c.V0 = c.V0 & 7u;
                        c.V1 = ps.ReadU16(c.S1 + 2u);
                        c.V0 = c.V0 - 5;
                        c.V1 = c.V1 + c.V0;
                        ps.WriteU16(c.S0 - 42u, (ushort)c.V1);
                        c.RA = 0x8019F9F4u;
                        Dispatcher.Call(c, m, 2149142852u);
                        c.V1 = 4u;
                        c.V0 = c.V0 & 7u;
                        c.A0 = (uint)ps.ReadU16(c.S1 + 6u);
                        c.V0 = c.V0 - 5;
                        ps.WriteU32(c.S0 - 34u, 0u);
                        ps.WriteU32(c.S0 - 30u, 0u);
                        ps.WriteU8(c.S0 - 38u, (byte)c.V1);
                        ps.WriteU8(c.S0 - 37u, (byte)c.V1);
                        c.A0 = c.A0 + c.V0;
                        // With +48 zero the angle is 2880 - S3; otherwise it is S3 + 3264, and the
                        // two ranges are symmetric about 3072. The first pass gives 2112 or 4032,
                        // and the twelfth, with S3 down to 64, gives 2816 or 3328.
                        if (c.S4 == 0u)
                        {
                            ps.WriteU16(c.S0 - 40u, (ushort)c.A0);
                            c.RA = 0x8019FA38u;
                            Dispatcher.Call(c, m, 2149142852u);
                            c.A0 = 2880u - c.S3;
                        }
                        else
                        {
                            ps.WriteU16(c.S0 - 40u, (ushort)c.A0);
                            c.RA = 0x8019FA28u;
                            Dispatcher.Call(c, m, 2149142852u);
                            c.A0 = c.S3 + 3264;
                        }
                        // A1 = (result & 15) × 16 + 384, which lies between 384 and 624. After
                        // UnkEntityFunc0 runs with A0 and A1, the entity's words at +8 and +12 are
                        // copied into the record at S0-26 and S0-22.
                        c.V0 = c.V0 & 15u;
                        c.V0 = c.V0 << 4;
                        c.A1 = c.V0 + 384;
                        c.RA = 0x8019FA50u;
                        RBO1_UnkEntityFunc0(c, m);
                        c.V0 = (uint)ps.ReadU32(c.S1 + 8u);
                        ps.WriteU32(c.S0 - 26u, c.V0);
                        c.V0 = (uint)ps.ReadU32(c.S1 + 12u);
                        c.A0 = (uint)ps.ReadU32(c.S0 - 26u);
                        // Divides by 64 with rounding toward zero, adding 63 to negative values
                        // before the shift. For example, -100 becomes -37, shifts to -1, and is
                        // stored negated as 1 at S0-10.
                        if ((int)c.A0 >= 0)
                        {
                            ps.WriteU32(c.S0 - 22u, c.V0);
                        }
                        else
                        {
                            ps.WriteU32(c.S0 - 22u, c.V0);
                            c.A0 = c.A0 + 63;
                        }
                        // 715784192 + 43691 is 0x2AAAAAAB. The high word of the signed product is
                        // about a sixth of the S0-22 value; >>3 makes it a 48th, and subtracting
                        // the sign bit rounds negatives toward zero. For 480: HI = 80, 80 >> 3 =
                        // 10, and 3072 - 10 = 3062 is stored at S0-6.
                        c.V0 = 715784192u;
                        c.V1 = (uint)ps.ReadU32(c.S0 - 22u);
                        c.V0 = c.V0 + 43691;
                        c.LO = (uint)((int)c.V1 * (int)c.V0);
                        c.HI = (uint)(((long)(int)c.V1 * (long)(int)c.V0) >> 32);
                        c.S3 = c.S3 - 64;
                        c.S2 = c.S2 - 1u;
                        c.V0 = (uint)((int)c.A0 >> 6);
                        c.V0 = 0 - c.V0;
                        c.V1 = (uint)((int)c.V1 >> 31);
                        ps.WriteU32(c.S0 - 10u, c.V0);
                        c.V0 = c.HI;
                        c.V0 = (uint)((int)c.V0 >> 3);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = 0 - c.V0;
                        c.V0 = c.V0 + 3072;
                        ps.WriteU32(c.S0 - 6u, c.V0);
                        c.RA = 0x8019FAB8u;
                        // The halfwords at S0-16 and S0-18 both get (result & 7) + 7, which is
                        // 7..14. The update loop counts the second one down and reloads it from
                        // the first.
                        Dispatcher.Call(c, m, 2149142852u);
                        c.V0 = c.V0 & 7u;
                        c.V0 = c.V0 + 7u;
                        ps.WriteU16(c.S0 - 16u, (ushort)c.V0);
                        ps.WriteU16(c.S0 - 18u, (ushort)c.V0);
                        c.V0 = 128u;
                        ps.WriteU8(c.S0 - 46u, (byte)c.V0);
                        c.V0 = 16u;
                        ps.WriteU8(c.S0 - 44u, (byte)c.V0);
                        ps.WriteU8(c.S0 - 45u, (byte)0);
                        c.V1 = (ushort)ps.ReadU16(c.S1 + 36u);
                        c.V0 = 2u;
                        // S0+0 is set to 2. On the last pass S2 reaches zero and the loop breaks
                        // after storing +36, without advancing S0; otherwise S0 steps 52 bytes to
                        // the next record.
                        ps.WriteU16(c.S0, (ushort)c.V0);
                        if (c.S2 == 0u)
                        {
                            ps.WriteU16(c.S0 - 12u, (ushort)c.V1);
                            break;
                        }
                        ps.WriteU16(c.S0 - 12u, (ushort)c.V1);
                        c.S0 = c.S0 + 52;
                    }
                    // With +48 zero, +8 starts at 0xFFFEC000 (-81920) and +128 at 512. Otherwise
                    // +8 starts at 0x14000 (81920) and +128 at 0xFFFFFE00 (-512). Each move-branch
                    // update adds +128 to +8, shrinking its size by 512.
                    if (c.S4 == 0u)
                    {
                        c.V0 = 65536u;
                        c.V0 = 4294836224u;
                        c.V0 = c.V0 | 49152u;
                        ps.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 512u;
                    }
                    else
                    {
                        c.V0 = 65536u;
                        c.V0 = c.V0 | 16384u;
                        ps.WriteU32(c.S1 + 8u, c.V0);
                        c.V0 = 4294966784u;
                    }
                    ps.WriteU32(c.S1 + 128u, c.V0);
                    ps.WriteU32(c.S1 + 12u, 0u);
                }
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    // +124 is decremented before the test, so a starting value of 48 ends on the
                    // 48th update. The mask tests only the stored 16 bits.
                    c.V0 = ps.ReadU16(c.S1 + 124u);
                    c.V0 = c.V0 - 1u;
                    ps.WriteU16(c.S1 + 124u, (ushort)c.V0);
                    c.V0 = c.V0 & 65535u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S1;
                        c.RA = 0x8019FB50u;
                        DestroyEntity_rbo1(c, m);
                    }
                    else
                    {
                        // When +60 is set, the move branch runs only while bit 0x2000000 of the
                        // shared word at 2147942400+12076 is set. Once that bit is clear, +60 is
                        // zeroed and the branch stops for good.
                        c.V0 = ps.ReadU16(c.S1 + 60u);
                        if (c.V0 == 0u)
                        {
                            c.V1 = 33554432u;
                        }
                        else
                        {
                            c.V1 = 33554432u;
                            c.V0 = 2147942400u + 12076;
                            c.V0 = (uint)ps.ReadU32(c.V0);
                            c.V0 = c.V0 & c.V1;
                            if (c.V0 == 0u)
                            {
                                c.A0 = c.S1;
                                ps.WriteU16(c.S1 + 60u, (ushort)0);
                            }
                            else
                            {
                                c.A0 = c.S1;
                                // +8 grows by +128, and func_80198910 runs with the old +2 held in
                                // S0. The change in +2 is turned into its size by testing bit 15
                                // of the difference. For example, a move from 100 to 103 gives -3,
                                // which becomes 3.
                                c.V0 = ps.ReadU32(c.S1 + 8u);
                                c.V1 = ps.ReadU32(c.S1 + 128u);
                                c.S0 = ps.ReadU16(c.S1 + 2u);
                                c.V0 = c.V0 + c.V1;
                                ps.WriteU32(c.S1 + 8u, c.V0);
                                c.RA = 0x8019FB98u;
                                func_80198910(c, m);
                                c.V0 = (uint)ps.ReadU16(c.S1 + 2u);
                                c.V1 = c.S0 - c.V0;
                                c.V0 = c.V1 << 16;
                                if ((int)c.V0 >= 0)
                                {
                                    c.S0 = c.V1;
                                }
                                else
                                {
                                    c.S0 = c.V1;
                                    c.S0 = 0 - c.V1;
                                }
                                // While +124 is 17 or more, that size accumulates into +126, and
                                // bytes +70 and +71 become +126/2 and +126/4 + 8 (for example, 40
                                // gives 20 and 18). Once +124 drops to 16 or below, +60 is cleared
                                // instead, which ends the move branch.
                                c.V0 = (uint)ps.ReadU16(c.S1 + 124u);
                                c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = (uint)ps.ReadU16(c.S1 + 126u);
                                    c.V0 = c.S0 + c.V0;
                                    ps.WriteU16(c.S1 + 126u, (ushort)c.V0);
                                    c.V0 = (uint)ps.ReadU16(c.S1 + 126u);
                                    c.V1 = (uint)ps.ReadU16(c.S1 + 126u);
                                    c.V0 = c.V0 >> 1;
                                    c.V1 = c.V1 >> 2;
                                    c.V1 = c.V1 + 8u;
                                    ps.WriteU8(c.S1 + 70u, (byte)c.V0);
                                    ps.WriteU8(c.S1 + 71u, (byte)c.V1);
                                }
                                else
                                {
                                    ps.WriteU16(c.S1 + 60u, (ushort)0);
                                }
                                // When the byte at +72 is nonzero, the first entity to get here
                                // sets the shared halfword to 1 and its neighbour to 8. It then
                                // calls a fixed-address function pointer with A0=60 and A1=4 and
                                // doubles the neighbour to 16 when that call returns nonzero.
                                // Every such pass also increments the word at 2147942400+12080 and
                                // clears +60.
                                c.V0 = (uint)ps.ReadU8(c.S1 + 72u);
                                if (c.V0 != 0u)
                                {
                                    c.V1 = 2147942400u + 12150;
                                    c.V0 = (ushort)ps.ReadU16(c.V1);
                                    if (c.V0 != 0u)
                                    {
                                        c.A0 = 60u;
                                    }
                                    else
                                    {
                                        c.A0 = 60u;
                                        c.V0 = 1u;
                                        ps.WriteU16(c.V1, (ushort)c.V0);
                                        c.V1 = 2147745792u;
                                        c.V1 = (uint)ps.ReadU32(c.V1 - 14236u);
                                        c.V0 = 8u;
                                        c.At = 2147942400u;
                                        ps.WriteU16(c.At + 12152u, (ushort)c.V0);
                                        c.A1 = 4u;
                                        c.RA = 0x8019FC48u;
                                        Dispatcher.Call(c, m, c.V1);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = 2147942400u;
                                            c.V0 = ps.ReadU16(c.V0 + 12152u);
                                            c.V0 = c.V0 << 1;
                                            c.At = 2147942400u;
                                            ps.WriteU16(c.At + 12152u, (ushort)c.V0);
                                        }
                                    }
                                    c.V1 = 2147942400u + 12080;
                                    c.V0 = (uint)ps.ReadU32(c.V1);
                                    c.V0 = c.V0 + 1;
                                    ps.WriteU32(c.V1, c.V0);
                                    ps.WriteU16(c.S1 + 60u, (ushort)0);
                                }
                            }
                        }
                        // A2 = 52 × index + 2148007936+28684, which sits 18 bytes before the setup
                        // anchor. So A2-24/-22 is the starting pair, A2-8/-4 holds the words
                        // copied from +8/+12, A2+8/+12 the derived words, and A2/A2+2 the
                        // countdown and its reload value.
                        c.A0 = 2148007936u + 28684u;
                        c.V1 = (uint)ps.ReadU32(c.S1 + 100u);
                        c.S2 = 12u;
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.A2 = c.V0 + c.A0;
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // For each record, the pair at A2-24/-22 is copied to A2-14/-10. A2+8
                            // and A2+12 are added to A2-8 and A2-4, and those new sums are added
                            // to A2-16 and A2-12. Each of the last two words therefore changes by
                            // an amount that itself changes by a fixed step per frame.
                            c.V0 = (ushort)ps.ReadU16(c.A2 - 24u);
                            c.V1 = (ushort)ps.ReadU16(c.A2 - 22u);
                            c.A0 = (uint)ps.ReadU32(c.A2 + 8u);
                            c.A1 = (uint)ps.ReadU32(c.A2 + 12u);
                            ps.WriteU16(c.A2 - 14u, (ushort)c.V0);
                            c.V0 = (uint)ps.ReadU32(c.A2 - 8u);
                            ps.WriteU16(c.A2 - 10u, (ushort)c.V1);
                            c.V1 = (uint)ps.ReadU32(c.A2 - 4u);
                            c.V0 = c.V0 + c.A0;
                            ps.WriteU32(c.A2 - 8u, c.V0);
                            c.V0 = (uint)ps.ReadU32(c.A2 - 16u);
                            c.A0 = (uint)ps.ReadU32(c.A2 - 8u);
                            c.V1 = c.V1 + c.A1;
                            ps.WriteU32(c.A2 - 4u, c.V1);
                            c.V1 = (uint)ps.ReadU32(c.A2 - 12u);
                            c.A1 = (uint)ps.ReadU32(c.A2 - 4u);
                            c.V0 = c.V0 + c.A0;
                            ps.WriteU32(c.A2 - 16u, c.V0);
                            c.A0 = (uint)ps.ReadU16(c.A2 - 14u);
                            c.V0 = (uint)ps.ReadU16(c.A2);
                            c.V1 = c.V1 + c.A1;
                            ps.WriteU32(c.A2 - 12u, c.V1);
                            c.V1 = (uint)ps.ReadU16(c.A2 - 10u);
                            // The countdown at A2 is decremented. When its low 16 bits hit zero
                            // and the byte at A2-20 is nonzero, A2-20 and A2-19 drop by one, and
                            // the countdown reloads from A2+2. If A2-20 is zero, the countdown
                            // instead wraps from 0 to 65535 on the next frame.
                            c.V0 = c.V0 - 1u;
                            ps.WriteU16(c.A2, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            ps.WriteU16(c.A2 - 24u, (ushort)c.A0);
                            if (c.V0 != 0u)
                            {
                                ps.WriteU16(c.A2 - 22u, (ushort)c.V1);
                            }
                            else
                            {
                                ps.WriteU16(c.A2 - 22u, (ushort)c.V1);
                                c.V0 = (uint)ps.ReadU8(c.A2 - 20u);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = (uint)ps.ReadU8(c.A2 - 19u);
                                    c.V1 = (uint)ps.ReadU8(c.A2 - 20u);
                                    c.V0 = c.V0 - 1u;
                                    // Adding 255 and storing a single byte decrements it by one
                                    // modulo 256. The pair at A2-24/-22 grows by 1 only when the
                                    // new value is even; starting from 4, the value 3 skips the
                                    // step and 2 takes it.
                                    c.V1 = c.V1 + 255u;
                                    ps.WriteU8(c.A2 - 20u, (byte)c.V1);
                                    c.V1 = c.V1 & 1u;
                                    if (c.V1 != 0u)
                                    {
                                        ps.WriteU8(c.A2 - 19u, (byte)c.V0);
                                    }
                                    else
                                    {
                                        ps.WriteU8(c.A2 - 19u, (byte)c.V0);
                                        c.V0 = (uint)ps.ReadU16(c.A2 - 24u);
                                        c.V1 = (uint)ps.ReadU16(c.A2 - 22u);
                                        c.V0 = c.V0 + 1u;
                                        c.V1 = c.V1 + 1u;
                                        ps.WriteU16(c.A2 - 24u, (ushort)c.V0);
                                        ps.WriteU16(c.A2 - 22u, (ushort)c.V1);
                                    }
                                    c.V0 = (uint)ps.ReadU16(c.A2 + 2u);
                                    ps.WriteU16(c.A2, (ushort)c.V0);
                                }
                            }
                            // Exactly 12 records are visited, with A2 stepping 52 bytes each time.
                            c.S2 = c.S2 - 1u;
                            if (c.S2 == 0u)
                            {
                                break;
                            }
                            c.A2 = c.A2 + 52;
                        }
                        c.A2 = c.A2 + 52;
                    }
                }
            }
            c.RA = (uint)ps.ReadU32(c.SP + 36u);
            c.S4 = (uint)ps.ReadU32(c.SP + 32u);
            c.S3 = (uint)ps.ReadU32(c.SP + 28u);
            c.S2 = (uint)ps.ReadU32(c.SP + 24u);
            c.S1 = (uint)ps.ReadU32(c.SP + 20u);
            c.S0 = (uint)ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
        }

        /// <summary>
        /// Selects a 20-byte parameter row at 2149056512+5268 by the halfword at +48, so a value of
        /// 3 gives offset 60. The row is copied into the entity when +44 is zero. Every call
        /// animates the entity with the word at row offset 16.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_EntityRoomForeground(CpuContext c, IMemory m)
        {
            PSMemory ps = (PSMemory)m;
            c.SP = c.SP - 32u;
            ps.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            ps.WriteU32(c.SP + 24u, c.RA);
            ps.WriteU32(c.SP + 20u, c.S1);
            // Computes 20 × v as (v*4 + v)*4. S1 is set in both branches because the animation
            // call after the if always needs it.
            c.V1 = ps.ReadU16(c.S0 + 48u);
            c.A0 = ps.ReadU16(c.S0 + 44u);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2149056512u + 5268u;
            if (c.A0 != 0u)
            {
                c.S1 = c.V0 + c.V1;
            }
            else
            {
                c.S1 = c.V0 + c.V1;
                c.A0 = 2149056512u + 1148;
                c.RA = 0x8019FDECu;
                RBO1_InitializeEntity(c, m);
                // Row halfwords at 0, 2, 4 and 6 go to +84, +36, +90 and +22, and the bytes at 8
                // and 10 go to +25 and +24. The word at 12 replaces the +52 flags only when it is
                // nonzero; otherwise +52 is left as it was.
                c.V0 = (uint)ps.ReadU16(c.S1);
                ps.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = (uint)ps.ReadU16(c.S1 + 2u);
                ps.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = (uint)ps.ReadU16(c.S1 + 4u);
                ps.WriteU16(c.S0 + 90u, (ushort)c.V0);
                c.V0 = (uint)ps.ReadU16(c.S1 + 6u);
                ps.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = (uint)ps.ReadU8(c.S1 + 8u);
                ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = (uint)ps.ReadU8(c.S1 + 10u);
                ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = (uint)ps.ReadU32(c.S1 + 12u);
                if (c.V0 != 0u)
                {
                    ps.WriteU32(c.S0 + 52u, c.V0);
                }
                // Rows 5 and above also get 2048 at +30 and bit 4 set in the byte at +25. The bit
                // is ORed in after the row's own byte has been written there, so the row value is
                // kept.
                c.V0 = (uint)ps.ReadU16(c.S0 + 48u);
                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V1 = 2048u;
                }
                else
                {
                    c.V1 = 2048u;
                    c.V0 = (uint)ps.ReadU8(c.S0 + 25u);
                    ps.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.V0 = c.V0 | 4u;
                    ps.WriteU8(c.S0 + 25u, (byte)c.V0);
                }
            }
            // AnimateEntity takes the row's word at +16 in A0 and the entity in A1, both on the
            // setup call and on every later call.
            c.A0 = (uint)ps.ReadU32(c.S1 + 16u);
            c.A1 = c.S0;
            c.RA = 0x8019FE78u;
            RBO1_AnimateEntity(c, m);
            c.RA = (uint)ps.ReadU32(c.SP + 24u);
            c.S1 = (uint)ps.ReadU32(c.SP + 20u);
            c.S0 = (uint)ps.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
    }
}
