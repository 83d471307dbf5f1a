using static ZalriVel.Runtime.Dispatch.Dispatcher;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_te5
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void TE5_EntityFlailGuardFlail(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Saves RA and S0-S6 in a 0x30-byte frame; RestoreFlailFrame reads back the same offsets.
        // S1 holds the entity for the rest of the call.
        c.SP -= 0x00000030u;
        mem.WriteU32(c.SP + 0x00000014u, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x0000002Cu, c.RA);
        mem.WriteU32(c.SP + 0x00000028u, c.S6);
        mem.WriteU32(c.SP + 0x00000024u, c.S5);
        mem.WriteU32(c.SP + 0x00000020u, c.S4);
        mem.WriteU32(c.SP + 0x0000001Cu, c.S3);
        mem.WriteU32(c.SP + 0x00000018u, c.S2);
        mem.WriteU32(c.SP + 0x00000010u, c.S0);
        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000002Cu)); /* lhu $v0, 44($s1) */

        // A zero halfword at 0x2C marks an entity not yet set up. Setup runs once and then falls
        // into the state dispatch in the same frame.
        if (c.V0 != 0u)
        {
            // S2 is the entity slot 0xBC bytes before this one. Its position, facing and state
            // drive the swing.
            c.S2 = c.S1 - 0x000000BCu; /* addiu $s2, $s1, -188 */
        }
        else
        {
            c.S2 = c.S1 - 0x000000BCu; /* addiu $s2, $s1, -188 */
            c.A0 = 2149056512u;
            c.A0 += 2120u;
            c.RA = 2149367384u;
            TE5_InitializeEntity(c, m);
            c.V1 = (uint)((short)mem.ReadU16(c.S1 + 0x00000040u)); /* lh $v1, 64($s1) */
            c.V0 = 17u; /* ori $v0, $zero, 17 */
            // Setup writes 0x56 = 17, a starting angle of 256 at 0x7C and an acceleration of 8 at
            // 0x80.
            mem.WriteU16(c.S1 + 0x00000056u, (ushort)c.V0); /* sh $v0, 86($s1) */
            c.V0 = 256u; /* ori $v0, $zero, 256 */
            mem.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V0); /* sh $v0, 124($s1) */
            c.V0 = 8u; /* ori $v0, $zero, 8 */
            mem.WriteU16(c.S1 + 0x00000080u, (ushort)c.V0); /* sh $v0, 128($s1) */
            // This divides the saved value by 4, rounding toward zero, by adding 3 to negative
            // inputs before the arithmetic shift. Example: -5 + 3 = -2 and -2 >> 2 = -1, where a
            // plain shift would give -2. 0x9C keeps the undivided value so later states can
            // rescale from it.
            if ((int)c.V1 >= 0)
            {
                mem.WriteU32(c.S1 + 0x0000009Cu, c.V1); /* sw $v1, 156($s1) */
            }
            else
            {
                mem.WriteU32(c.S1 + 0x0000009Cu, c.V1); /* sw $v1, 156($s1) */
                c.V1 = c.V1 + 0x00000003u; /* addiu $v1, $v1, 3 */
            }
            c.A0 = 0x00000004u; /* ori $a0, $zero, 4 */
            c.V0 = (uint)(unchecked((uint)((int)c.V1 >> 2))); /* sra $v0, $v1, 2 */
            mem.WriteU16(c.S1 + 0x00000040u, (ushort)c.V0); /* sh $v0, 64($s1) */
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14668u);
            c.A1 = 0x00000003u; /* ori $a1, $zero, 3 */
            c.RA = 2149367456u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Only the low halfword of the return counts. Shifting left and then arithmetic right
            // sign-extends it, so 0xFFFF compares equal to -1.
            c.V0 = c.V0 << 16; /* sll $v0, $v0, 16 */
            c.A0 = (uint)((int)c.V0 >> 16); /* sra $a0, $v0, 16 */
            c.V0 = uint.MaxValue;
            // An index of -1 removes the entity at once. In that case 0x64, 0x84 and the 0x34 flag
            // are never written.
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1; /* sll $v0, $a0, 1 */
                DestroyFlailEntity(c, m);
                RestoreFlailFrame(c, mem);
                return;
            }
            // Three shift-and-add steps multiply the index by 52, as ((a*3)*4 + a)*4. Example:
            // index 2 gives 104, so A2 = base + 104.
            c.V0 = c.A0 << 1; /* sll $v0, $a0, 1 */
            c.V0 = c.V0 + c.A0; /* addu $v0, $v0, $a0 */
            c.V0 = c.V0 << 2; /* sll $v0, $v0, 2 */
            c.V0 = c.V0 + c.A0; /* addu $v0, $v0, $a0 */
            c.V0 = c.V0 << 2; /* sll $v0, $v0, 2 */
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 0x00006A9Cu; /* addiu $v1, $v1, 27292 */
            c.A2 = c.V0 + c.V1; /* addu $a2, $v0, $v1 */
            c.V0 = mem.ReadU32(c.S1 + 0x00000034u); /* lw $v0, 52($s1) */
            c.V1 = 8388608u; /* lui $v1, 128 */
            // 0x64 keeps the returned index, and 0x84 keeps the list head that UpdateFlailLinks
            // walks every frame.
            mem.WriteU32(c.S1 + 0x00000064u, c.A0); /* sw $a0, 100($s1) */
            mem.WriteU32(c.S1 + 0x00000084u, c.A2); /* sw $a2, 132($s1) */
            // Bit 0x800000 of the word at 0x34 is set whether or not the list is empty.
            c.V0 = c.V0 | c.V1; /* or $v0, $v0, $v1 */
            if (c.A2 == 0u)
            {
                mem.WriteU32(c.S1 + 0x00000034u, c.V0); /* sw $v0, 52($s1) */
            }
            else
            {
                mem.WriteU32(c.S1 + 0x00000034u, c.V0); /* sw $v0, 52($s1) */
                c.T0 = 0x0000001Au; /* ori $t0, $zero, 26 */
                c.A3 = 0x00000170u; /* ori $a3, $zero, 368 */
                c.A0 = 0x0000001Fu; /* ori $a0, $zero, 31 */
                c.V1 = 0x00000030u; /* ori $v1, $zero, 48 */
                c.A1 = 0x00000006u; /* ori $a1, $zero, 6 */
                // The do-while runs at least once, so it relies on the A2 == 0 test above. Each
                // node gets the same fixed bytes and halfwords, plus this entity's halfword at
                // 0x24 copied to its offset 0x26.
                do
                {
                    // This polls once per node so pending interrupts are serviced during the walk.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    mem.WriteU16(c.A2 + 0x0000001Au, (ushort)c.T0); /* sh $t0, 26($a2) */
                    mem.WriteU16(c.A2 + 0x0000000Eu, (ushort)c.A3); /* sh $a3, 14($a2) */
                    mem.WriteU8(c.A2 + 0x0000000Cu, (byte)0); /* sb $zero, 12($a2) */
                    mem.WriteU8(c.A2 + 0x00000018u, (byte)c.A0); /* sb $a0, 24($a2) */
                    mem.WriteU8(c.A2 + 0x00000024u, (byte)0); /* sb $zero, 36($a2) */
                    mem.WriteU8(c.A2 + 0x00000030u, (byte)c.A0); /* sb $a0, 48($a2) */
                    mem.WriteU8(c.A2 + 0x0000000Du, (byte)0); /* sb $zero, 13($a2) */
                    mem.WriteU8(c.A2 + 0x00000019u, (byte)0); /* sb $zero, 25($a2) */
                    mem.WriteU8(c.A2 + 0x00000025u, (byte)c.A0); /* sb $a0, 37($a2) */
                    mem.WriteU8(c.A2 + 0x00000031u, (byte)c.A0); /* sb $a0, 49($a2) */
                    mem.WriteU8(c.A2 + 0x00000028u, (byte)c.V1); /* sb $v1, 40($a2) */
                    mem.WriteU8(c.A2 + 0x0000001Cu, (byte)c.V1); /* sb $v1, 28($a2) */
                    mem.WriteU8(c.A2 + 0x00000010u, (byte)c.V1); /* sb $v1, 16($a2) */
                    mem.WriteU8(c.A2 + 0x00000004u, (byte)c.V1); /* sb $v1, 4($a2) */
                    mem.WriteU8(c.A2 + 0x00000029u, (byte)c.V1); /* sb $v1, 41($a2) */
                    mem.WriteU8(c.A2 + 0x0000001Du, (byte)c.V1); /* sb $v1, 29($a2) */
                    mem.WriteU8(c.A2 + 0x00000011u, (byte)c.V1); /* sb $v1, 17($a2) */
                    mem.WriteU8(c.A2 + 0x00000005u, (byte)c.V1); /* sb $v1, 5($a2) */
                    mem.WriteU8(c.A2 + 0x0000002Au, (byte)c.V1); /* sb $v1, 42($a2) */
                    mem.WriteU8(c.A2 + 0x0000001Eu, (byte)c.V1); /* sb $v1, 30($a2) */
                    mem.WriteU8(c.A2 + 0x00000012u, (byte)c.V1); /* sb $v1, 18($a2) */
                    mem.WriteU8(c.A2 + 0x00000006u, (byte)c.V1); /* sb $v1, 6($a2) */
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000024u)); /* lhu $v0, 36($s1) */
                    mem.WriteU16(c.A2 + 0x00000032u, (ushort)c.A1); /* sh $a1, 50($a2) */
                    mem.WriteU16(c.A2 + 0x00000026u, (ushort)c.V0); /* sh $v0, 38($a2) */
                    c.A2 = mem.ReadU32(c.A2 + 0x00000000u); /* lw $a2, 0($a2) */
                } while (c.A2 != 0u);
            }
        }

        // The state comes from the halfword at 0x56 of S2, the entity 0xBC bytes before this one,
        // not from this entity. Subtracting 2 and comparing unsigned maps values 2..7 to table
        // slots 0..5. Values 0 and 1 wrap, and values above 7 land past slot 5; both go to
        // ResetFlailStep.
        c.V0 = (uint)(mem.ReadU16(c.S2 + 0x00000056u)); /* lhu $v0, 86($s2) */
        c.V0 = c.V0 - 0x00000002u; /* addiu $v0, $v0, -2 */
        c.V0 = c.V0 << 16; /* sll $v0, $v0, 16 */
        c.V1 = (uint)((int)c.V0 >> 16); /* sra $v1, $v0, 16 */
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2; /* sll $v0, $v1, 2 */
            ResetFlailStep(c, m, mem);
            return;
        }
        c.V0 = c.V1 << 2; /* sll $v0, $v1, 2 */
        c.At = 2149318656u;
        c.At = c.At + c.V0; /* addu $at, $at, $v0 */
        c.V0 = mem.ReadU32(c.At - 14204u);
        // Table entries are matched by the code address they hold. An address with no case here is
        // handed straight to the dispatcher.
        switch (c.V0)
        {
        case 2149367724u:
            // This puts the full value saved at 0x9C back into 0x40. The other states store it
            // divided by 8 or by 2, and setup stores it divided by 4.
            c.V1 = (uint)(mem.ReadU16(c.S1 + 0x0000009Cu));
            c.V0 = 1u; /* ori $v0, $zero, 1 */
            mem.WriteU16(c.S1 + 0x0000003Cu, (ushort)c.V0); /* sh $v0, 60($s1) */
            c.V0 = 17u; /* ori $v0, $zero, 17 */
            mem.WriteU16(c.S1 + 0x00000056u, (ushort)c.V0); /* sh $v0, 86($s1) */
            mem.WriteU16(c.S1 + 0x00000040u, (ushort)c.V1); /* sh $v1, 64($s1) */
            c.V0 = (uint)(mem.ReadU16(c.S2 + 0x00000014u)); /* lhu $v0, 20($s2) */
            if (c.V0 != 0u)
            {
                c.A0 = (uint)(mem.ReadU16(c.S1 + 0x0000007Cu));
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000007Eu));
                c.A0 = c.A0 + c.V0; /* addu $a0, $a0, $v0 */
                mem.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.A0); /* sh $a0, 124($s1) */
                c.A0 = c.A0 << 16; /* sll $a0, $a0, 16 */
                c.V0 = (uint)(mem.ReadU16(c.S2 + 0x00000002u)); /* lhu $v0, 2($s2) */
                c.A0 = (uint)((int)c.A0 >> 16); /* sra $a0, $a0, 16 */
                // The swing anchor is 64 units to one side of S2's x position. S2's facing at 0x14
                // picks the side.
                c.S4 = c.V0 + 0x00000040u; /* addiu $s4, $v0, 64 */
                c.RA = 2149367804u;
                rcos(c, m);
                // This scales rcos by 20/4096 (times 5, times 4, shift right 12) and negates it,
                // so the head sits up to 20 units from the anchor on x. Example: rcos 4096 gives
                // 4096*20 >> 12 = 20, so S3 = -20.
                c.V1 = c.V0 << 2; /* sll $v1, $v0, 2 */
                c.V1 = c.V1 + c.V0; /* addu $v1, $v1, $v0 */
                c.V1 = c.V1 << 2; /* sll $v1, $v1, 2 */
                c.V1 = (uint)((int)c.V1 >> 12); /* sra $v1, $v1, 12 */
                c.S3 = 0u - c.V1; /* subu $s3, $zero, $v1 */
            }
            else
            {
                c.A0 = (uint)(mem.ReadU16(c.S1 + 0x0000007Cu));
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000007Eu));
                c.A0 = c.A0 - c.V0; /* subu $a0, $a0, $v0 */
                mem.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.A0); /* sh $a0, 124($s1) */
                c.A0 = c.A0 << 16; /* sll $a0, $a0, 16 */
                c.V0 = (uint)(mem.ReadU16(c.S2 + 0x00000002u)); /* lhu $v0, 2($s2) */
                c.A0 = (uint)((int)c.A0 >> 16); /* sra $a0, $a0, 16 */
                c.S4 = c.V0 - 0x00000040u; /* addiu $s4, $v0, -64 */
                c.RA = 2149367868u;
                rcos(c, m);
                // (r*5) >> 10 gives the same 20/4096 scale as the other branch for a non-negative
                // r, without the negation. Example: r = 2048 gives 10240 >> 10 = 10.
                c.V1 = c.V0 << 2; /* sll $v1, $v0, 2 */
                c.V1 = c.V1 + c.V0; /* addu $v1, $v1, $v0 */
                c.S3 = c.V1 >> 10;
            }
            c.A0 = (uint)((short)mem.ReadU16(c.S1 + 0x0000007Cu)); /* lh $a0, 124($s1) */
            c.S5 = (uint)(mem.ReadU16(c.S2 + 0x00000006u)); /* lhu $s5, 6($s2) */
            c.RA = 2149367896u;
            rsin(c, m);
            c.V1 = c.V0 << 2; /* sll $v1, $v0, 2 */
            c.V1 = c.V1 + c.V0; /* addu $v1, $v1, $v0 */
            c.V1 = c.V1 << 2; /* sll $v1, $v1, 2 */
            c.V1 = (uint)((int)c.V1 >> 12); /* sra $v1, $v1, 12 */
            c.S6 = c.V1; /* or $s6, $v1, $zero */
            // The head's x is the anchor plus the scaled cosine, and its y is S2's y plus the
            // scaled sine. S3, S4, S5 and S6 must stay live for UpdateFlailLinks, which spaces the
            // links between the anchor and the head.
            c.V0 = c.S4 + c.S3; /* addu $v0, $s4, $s3 */
            mem.WriteU16(c.S1 + 0x00000002u, (ushort)c.V0); /* sh $v0, 2($s1) */
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000007Eu)); /* lhu $v0, 126($s1) */
            c.V1 = c.S5 + c.V1; /* addu $v1, $s5, $v1 */
            mem.WriteU16(c.S1 + 0x00000006u, (ushort)c.V1); /* sh $v1, 6($s1) */
            // The angular speed at 0x7E drops by 8 every frame in this state. The angle at 0x7C
            // was already advanced by the old speed.
            c.V0 = c.V0 - 0x00000008u; /* addiu $v0, $v0, -8 */
            mem.WriteU16(c.S1 + 0x0000007Eu, (ushort)c.V0); /* sh $v0, 126($s1) */
            c.V0 = c.S3 << 16;
            UpdateFlailLinks(c, m, mem);
            return;
        case 2149367948u:
            c.V1 = mem.ReadU32(c.S1 + 0x0000009Cu);
            c.V0 = 1u; /* ori $v0, $zero, 1 */
            mem.WriteU16(c.S1 + 0x0000003Cu, (ushort)c.V0); /* sh $v0, 60($s1) */
            c.V0 = 17u; /* ori $v0, $zero, 17 */
            // This is the same rounding toward zero for a divide by 8: add 7 when negative, then
            // shift by 3. Example: -9 + 7 = -2 and -2 >> 3 = -1.
            if ((int)c.V1 >= 0)
            {
                mem.WriteU16(c.S1 + 0x00000056u, (ushort)c.V0); /* sh $v0, 86($s1) */
            }
            else
            {
                mem.WriteU16(c.S1 + 0x00000056u, (ushort)c.V0); /* sh $v0, 86($s1) */
                c.V1 = c.V1 + 0x00000007u; /* addiu $v1, $v1, 7 */
            }
            c.V0 = (uint)(unchecked((uint)((int)c.V1 >> 3))); /* sra $v0, $v1, 3 */
            mem.WriteU16(c.S1 + 0x00000040u, (ushort)c.V0); /* sh $v0, 64($s1) */
            c.V0 = (uint)(mem.ReadU16(c.S2 + 0x00000014u)); /* lhu $v0, 20($s2) */
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(mem.ReadU16(c.S2 + 0x00000002u)); /* lhu $v0, 2($s2) */
                c.A0 = (uint)((short)mem.ReadU16(c.S1 + 0x0000007Cu)); /* lh $a0, 124($s1) */
                c.S4 = c.V0 - 0x00000033u; /* addiu $s4, $v0, -51 */
                c.RA = 2149368016u;
                rcos(c, m);
                // For a non-negative r, r >> 8 equals r*16 >> 12, the 16/4096 scale the other
                // branch uses. Example: r = 2048 gives 8.
                c.S3 = c.V0 >> 8;
            }
            else
            {
                c.V0 = (uint)(mem.ReadU16(c.S2 + 0x00000002u)); /* lhu $v0, 2($s2) */
                c.A0 = (uint)((short)mem.ReadU16(c.S1 + 0x0000007Cu)); /* lh $a0, 124($s1) */
                c.S4 = c.V0 + 0x00000033u; /* addiu $s4, $v0, 51 */
                c.RA = 2149368040u;
                rcos(c, m);
                c.V0 = c.V0 << 4; /* sll $v0, $v0, 4 */
                c.V0 = (uint)((int)c.V0 >> 12); /* sra $v0, $v0, 12 */
                c.S3 = 0u - c.V0; /* subu $s3, $zero, $v0 */
            }
            c.V0 = (uint)((short)mem.ReadU16(c.S2 + 0x00000056u));
            c.S0 = (uint)(mem.ReadU16(c.S2 + 0x00000006u)); /* lhu $s0, 6($s2) */
            c.V0 = c.V0 << 1; /* sll $v0, $v0, 1 */
            // The anchor's y adds a halfword from a table indexed by S2's halfword at 0x56, 2
            // bytes per entry.
            c.At = 2149056512u;
            c.At = c.At + c.V0; /* addu $at, $at, $v0 */
            c.V0 = (uint)(mem.ReadU16(c.At + 5944u));
            c.A0 = (uint)((short)mem.ReadU16(c.S1 + 0x0000007Cu)); /* lh $a0, 124($s1) */
            c.S0 = c.S0 + c.V0; /* addu $s0, $s0, $v0 */
            c.S5 = c.S0; /* or $s5, $s0, $zero */
            c.RA = 2149368092u;
            rsin(c, m);
            c.V0 = c.V0 << 4; /* sll $v0, $v0, 4 */
            c.V0 = (uint)((int)c.V0 >> 12); /* sra $v0, $v0, 12 */
            c.S6 = c.V0; /* or $s6, $v0, $zero */
            c.V1 = c.S4 + c.S3; /* addu $v1, $s4, $s3 */
            c.S0 = c.S0 + c.V0; /* addu $s0, $s0, $v0 */
            mem.WriteU16(c.S1 + 0x00000002u, (ushort)c.V1); /* sh $v1, 2($s1) */
            // The angle advances by the speed read before this frame's acceleration. The new speed
            // is the old speed plus the acceleration at 0x80.
            c.V1 = (uint)(mem.ReadU16(c.S1 + 0x0000007Cu)); /* lhu $v1, 124($s1) */
            c.A0 = (uint)(mem.ReadU16(c.S1 + 0x0000007Eu)); /* lhu $a0, 126($s1) */
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000007Eu)); /* lhu $v0, 126($s1) */
            c.A1 = (uint)(mem.ReadU16(c.S1 + 0x00000080u)); /* lhu $a1, 128($s1) */
            mem.WriteU16(c.S1 + 0x00000006u, (ushort)c.S0); /* sh $s0, 6($s1) */
            c.V1 = c.V1 + c.A0; /* addu $v1, $v1, $a0 */
            c.V0 = c.V0 + c.A1; /* addu $v0, $v0, $a1 */
            mem.WriteU16(c.S1 + 0x0000007Eu, (ushort)c.V0); /* sh $v0, 126($s1) */
            c.V0 = c.V0 << 16; /* sll $v0, $v0, 16 */
            // Bit 0 of 0x2E latches the first frame the speed, read as a signed halfword, turns
            // positive. The reversal check below runs only after that.
            if ((int)c.V0 <= 0)
            {
                mem.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V1); /* sh $v1, 124($s1) */
            }
            else
            {
                mem.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V1); /* sh $v1, 124($s1) */
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000002Eu)); /* lhu $v0, 46($s1) */
                c.V0 = c.V0 | 0x00000001u; /* ori $v0, $v0, 1 */
                mem.WriteU16(c.S1 + 0x0000002Eu, (ushort)c.V0); /* sh $v0, 46($s1) */
            }
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000002Eu)); /* lhu $v0, 46($s1) */
            if (c.V0 != 0u)
            {
                c.V0 = c.S3 << 16; /* sll $v0, $s3, 16 */
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000007Eu)); /* lhu $v0, 126($s1) */
                // Adding 112 and masking to 16 bits maps the signed speed range -112..112 onto
                // 0..224, so one unsigned compare tests both ends. Example: speed 112 gives 224
                // and is kept. Speed 120 gives 232, and speed -113 gives 0xFFFF; both flip the
                // acceleration.
                c.V0 = c.V0 + 0x00000070u; /* addiu $v0, $v0, 112 */
                c.V0 = c.V0 & 0xFFFFu; /* andi $v0, $v0, 65535 */
                c.V0 = (uint)(c.V0 < 225 ? 1 : 0); /* sltiu $v0, $v0, 225 */
                if (c.V0 == 0u)
                {
                    c.V0 = c.S3 << 16; /* sll $v0, $s3, 16 */
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000080u)); /* lhu $v0, 128($s1) */
                    c.V0 = 0u - c.V0; /* subu $v0, $zero, $v0 */
                    mem.WriteU16(c.S1 + 0x00000080u, (ushort)c.V0); /* sh $v0, 128($s1) */
                }
            }
            c.V0 = c.S3 << 16; /* sll $v0, $s3, 16 */
            UpdateFlailLinks(c, m, mem);
            return;
        case 2149368240u:
            c.V0 = 512u; /* ori $v0, $zero, 512 */
            mem.WriteU16(c.S1 + 0x0000007Eu, (ushort)c.V0); /* sh $v0, 126($s1) */
            ResetFlailStep(c, m, mem);
            return;
        case 2149368252u:
            c.V0 = 8u; /* ori $v0, $zero, 8 */
            mem.WriteU16(c.S1 + 0x00000080u, (ushort)c.V0); /* sh $v0, 128($s1) */
            // 0xFFFFFF10 stored as a halfword is a starting speed of -240.
            c.V0 = 4294967024u;
            mem.WriteU16(c.S1 + 0x0000007Eu, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S1 + 0x0000009Cu); /* lw $v0, 156($s1) */
            c.V1 = 864u; /* ori $v1, $zero, 864 */
            mem.WriteU16(c.S1 + 0x0000007Cu, (ushort)c.V1); /* sh $v1, 124($s1) */
            mem.WriteU16(c.S1 + 0x0000002Eu, (ushort)0); /* sh $zero, 46($s1) */
            // Adding the sign bit before the arithmetic shift makes this a divide by 2 toward
            // zero. Example: -5 + 1 = -4 and -4 >> 1 = -2.
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1; /* addu $v0, $v0, $v1 */
            c.V0 = (uint)(unchecked((uint)((int)c.V0 >> 1))); /* sra $v0, $v0, 1 */
            mem.WriteU16(c.S1 + 0x00000040u, (ushort)c.V0); /* sh $v0, 64($s1) */
            ResetFlailStep(c, m, mem);
            return;
        case 2149368724u:
            c.A0 = 2149056512u;
            c.A0 += 2132u;
            c.RA = 2149368740u;
            TE5_InitializeEntity(c, m);
            c.A0 = 36u;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0x000000BCu;
            c.RA = 2149368756u;
            TE5_CreateEntityFromEntity(c, m);
            break;
        case 2149368764u:
            c.A0 = 2149056512u;
            c.A0 += 6184u;
            c.RA = 2149368780u;
            TE5_UnkCollisionFunc3(c, m);
            // Only bit 0 of the result matters. When it is set, the value at 0x2C advances by one.
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                break;
            }
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000002Cu));
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S1 + 0x0000002Cu, (ushort)c.V0);
            break;
        case 2149368812u:
            c.A0 = 2149056512u;
            c.A0 += 6120u;
            c.A1 = c.S1;
            c.RA = 2149368828u;
            TE5_AnimateEntity(c, m);
            c.RA = 2149368836u;
            TE5_GetSideToPlayer(c, m);
            // The side value is cut to its low bit and inverted before it becomes the facing at
            // 0x14.
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 0x00000014u, (ushort)c.V0);
            c.RA = 2149368852u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
            // A value below 112 from the dispatched routine picks a new swing at once. Otherwise
            // this state repeats next frame.
            c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
            if (c.V0 != 0u)
            {
                ChooseFlailSwing(c, m, mem);
            }
            break;
        case 2149368872u:
            c.A0 = 2149056512u;
            c.A0 += 6176u;
            c.RA = 2149368888u;
            TE5_UnkCollisionFunc2(c, m);
            // On the first frame of this state, the byte at 0x7D is only set to 1 and the step
            // below is skipped.
            c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Du));
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                mem.WriteU8(c.S1 + 0x0000007Du, (byte)c.V0);
            }
            else
            {
                c.V0 = 1u;
                c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x00000052u));
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u));
                    // The step is a halfword from a table indexed by the halfword at 0x56, applied
                    // in the facing direction. After the animation call, the same entry is applied
                    // in the opposite direction.
                    if (c.V0 != 0u)
                    {
                        c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x00000056u));
                        c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000002u));
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = (uint)(mem.ReadU16(c.At + 6232u));
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.S1 + 0x00000002u, (ushort)c.V1);
                    }
                    else
                    {
                        c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x00000056u));
                        c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000002u));
                        c.V0 = c.V0 << 1;
                        c.At = 2149056512u;
                        c.At = c.At + c.V0;
                        c.V0 = (uint)(mem.ReadU16(c.At + 6232u));
                        c.V1 = c.V1 - c.V0;
                        mem.WriteU16(c.S1 + 0x00000002u, (ushort)c.V1);
                    }
                }
            }
            c.A1 = (uint)(mem.ReadU16(c.S1 + 0x00000014u));
            c.A0 = 2149056512u;
            c.A0 += 6200u;
            c.RA = 2149369040u;
            TE5_CheckColliderOffsets(c, m);
            // A zero from TE5_CheckColliderOffsets sets bit 0 of the byte at 0x7E, which ends this
            // state further down.
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Eu));
                c.V0 = c.V0 | 1u;
                mem.WriteU8(c.S1 + 0x0000007Eu, (byte)c.V0);
            }
            c.V0 = (uint)(mem.ReadU8(c.S1 + 0x00000080u));
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 6020u);
            c.A1 = c.S1;
            c.RA = 2149369096u;
            TE5_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u));
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x00000056u));
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000002u));
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)(mem.ReadU16(c.At + 6232u));
                    c.V1 = c.V1 - c.V0;
                }
                else
                {
                    c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x00000056u));
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000002u));
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)(mem.ReadU16(c.At + 6232u));
                    c.V1 = c.V1 + c.V0;
                }
                mem.WriteU16(c.S1 + 0x00000002u, (ushort)c.V1);
                // The byte at 0x7F counts down and wraps as a byte. Reaching 0 also sets the end
                // flag.
                c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Fu));
                c.V0 = c.V0 - 1u;
                mem.WriteU8(c.S1 + 0x0000007Fu, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Eu));
                    c.V0 = c.V0 | 1u;
                    mem.WriteU8(c.S1 + 0x0000007Eu, (byte)c.V0);
                }
            }
            c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Eu));
            if (c.V0 == 0u)
            {
                break;
            }
            c.RA = 2149369256u;
            Random_te5(c, m);
            c.V0 = c.V0 & 1u;
            // On exit, a random bit goes into 0x80, which also picks the animation table entry in
            // these states, and the counter at 0x7F gets 1 or 2.
            mem.WriteU8(c.S1 + 0x00000080u, (byte)c.V0);
            c.RA = 2149369268u;
            Random_te5(c, m);
            c.A0 = 4u;
            SetFlailStepTimer(c, m, mem);
            break;
        case 2149369276u:
            c.A0 = 2149056512u;
            c.A0 += 6176u;
            c.RA = 2149369292u;
            TE5_UnkCollisionFunc2(c, m);
            c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x00000052u));
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u));
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x00000056u));
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000002u));
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)(mem.ReadU16(c.At + 6248u));
                    c.V1 = c.V1 - c.V0;
                }
                else
                {
                    c.V0 = (uint)((short)mem.ReadU16(c.S1 + 0x00000056u));
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000002u));
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)(mem.ReadU16(c.At + 6248u));
                    c.V1 = c.V1 + c.V0;
                }
                mem.WriteU16(c.S1 + 0x00000002u, (ushort)c.V1);
            }
            c.A1 = (uint)(mem.ReadU16(c.S1 + 0x00000014u));
            c.A0 = 2149056512u;
            c.A0 += 6200u;
            // The collider check uses the opposite facing (A1 ^ 1), since this state moves the
            // other way.
            c.A1 = c.A1 ^ 1u;
            c.RA = 2149369412u;
            TE5_CheckColliderOffsets(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Eu));
                c.V0 = c.V0 | 1u;
                mem.WriteU8(c.S1 + 0x0000007Eu, (byte)c.V0);
            }
            c.V0 = (uint)(mem.ReadU8(c.S1 + 0x00000080u));
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 6028u);
            c.A1 = c.S1;
            c.RA = 2149369468u;
            TE5_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Fu));
                c.V0 = c.V0 - 1u;
                mem.WriteU8(c.S1 + 0x0000007Fu, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Eu));
                    c.V0 = c.V0 | 1u;
                    mem.WriteU8(c.S1 + 0x0000007Eu, (byte)c.V0);
                }
            }
            c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Eu));
            if (c.V0 == 0u)
            {
                c.V0 = 1u;
                break;
            }
            c.V0 = 1u;
            c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000014u));
            // On exit, 0x56 becomes 1 and x is corrected by the second entry of the step table,
            // against the facing.
            mem.WriteU16(c.S1 + 0x00000056u, (ushort)c.V0);
            if (c.V1 == 0u)
            {
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000002u));
                c.V1 = 2149056512u;
                c.V1 = (uint)(mem.ReadU16(c.V1 + 6250u));
                c.V0 = c.V0 - c.V1;
            }
            else
            {
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000002u));
                c.V1 = 2149056512u;
                c.V1 = (uint)(mem.ReadU16(c.V1 + 6250u));
                c.V0 = c.V0 + c.V1;
            }
            mem.WriteU16(c.S1 + 0x00000002u, (ushort)c.V0);
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000002Eu));
            // Step 8 or 9 is chosen from 0x2E, and bit 0 of 0x2E is then toggled, so passes
            // alternate between the two.
            c.A0 = 8u;
            if (c.V0 != 0u)
            {
                c.A0 = 9u;
            }
            c.RA = 2149369624u;
            func_801CC2C8(c, m);
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000002Eu));
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 0x0000002Eu, (ushort)c.V0);
            break;
        case 2149369644u:
            c.A0 = 2149056512u;
            c.A0 += 6052u;
            c.A1 = c.S1;
            c.RA = 2149369660u;
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                break;
            }
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u));
            if (c.V0 == 0u)
            {
                // The x velocity at 0x08 is -0x14000 when the facing is 0 and +0x14000 otherwise.
                c.V0 = 65536u;
                c.V0 = 4294836224u;
                c.V0 = c.V0 | 49152u;
            }
            else
            {
                c.V0 = 65536u;
                c.V0 = c.V0 | 16384u;
            }
            mem.WriteU32(c.S1 + 0x00000008u, c.V0);
            c.A0 = 7u;
            c.RA = 2149369712u;
            func_801CC2C8(c, m);
            break;
        case 2149369720u:
            c.A0 = 2149056512u;
            c.A0 += 6064u;
            c.A1 = c.S1;
            c.RA = 2149369736u;
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0u)
            {
                break;
            }
            c.RA = 2149369752u;
            TE5_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 0x00000014u, (ushort)c.V0);
            ChooseFlailSwing(c, m, mem);
            break;
        case 2149369812u:
            c.A0 = 2149056512u;
            c.A0 += 6176u;
            c.RA = 2149369828u;
            TE5_UnkCollisionFunc2(c, m);
            c.A0 = 2149056512u;
            c.A0 += 6036u;
            c.A1 = c.S1;
            c.RA = 2149369844u;
            TE5_AnimateEntity(c, m);
            // At 0x56 == 7 the x velocity is pushed 0x2800 toward the facing, and at 12 it is
            // pulled back by the same amount. The two cancel within one cycle.
            c.V1 = (uint)((short)mem.ReadU16(c.S1 + 0x00000056u)); /* lh $v1, 86($s1) */
            c.V0 = 7u; /* ori $v0, $zero, 7 */
            if (c.V1 != c.V0)
            {
                c.V0 = 12u;
            }
            else
            {
                c.V0 = 12u;
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u)); /* lhu $v0, 20($s1) */
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU32(c.S1 + 0x00000008u); /* lw $v0, 8($s1) */
                    c.V0 = c.V0 + 0x00002800u; /* addiu $v0, $v0, 10240 */
                }
                else
                {
                    c.V0 = mem.ReadU32(c.S1 + 0x00000008u); /* lw $v0, 8($s1) */
                    c.V0 = c.V0 - 0x00002800u; /* addiu $v0, $v0, -10240 */
                }
                mem.WriteU32(c.S1 + 0x00000008u, c.V0); /* sw $v0, 8($s1) */
                c.V1 = (uint)((short)mem.ReadU16(c.S1 + 0x00000056u)); /* lh $v1, 86($s1) */
                c.V0 = 0xCu; /* ori $v0, $zero, 12 */
            }
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u)); /* lhu $v0, 20($s1) */
                if (c.V0 != 0u)
                {
                    c.V0 = mem.ReadU32(c.S1 + 0x00000008u); /* lw $v0, 8($s1) */
                    c.V0 = c.V0 - 0x00002800u; /* addiu $v0, $v0, -10240 */
                }
                else
                {
                    c.V0 = mem.ReadU32(c.S1 + 0x00000008u); /* lw $v0, 8($s1) */
                    c.V0 = c.V0 + 0x00002800u; /* addiu $v0, $v0, 10240 */
                }
                mem.WriteU32(c.S1 + 0x00000008u, c.V0); /* sw $v0, 8($s1) */
            }
            // In this state 0x7C is a byte counter; the swing states use the same offset as the
            // 16-bit angle. The count continues while the old value is below 97. The call that
            // finds 97 zeroes the x velocity and moves to step 6.
            c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Cu)); /* lbu $v0, 124($s1) */
            c.V1 = c.V0 + 1u; /* addiu $v1, $v0, 1 */
            c.V0 = (uint)(c.V0 < 97 ? 1 : 0); /* sltiu $v0, $v0, 97 */
            if (c.V0 != 0u)
            {
                mem.WriteU8(c.S1 + 0x0000007Cu, (byte)c.V1); /* sb $v1, 124($s1) */
                break;
            }
            mem.WriteU8(c.S1 + 0x0000007Cu, (byte)c.V1); /* sb $v1, 124($s1) */
            mem.WriteU32(c.S1 + 0x00000008u, 0u); /* sw $zero, 8($s1) */
            c.A0 = 6u; /* ori $a0, $zero, 6 */
            c.RA = 2149370000u;
            func_801CC2C8(c, m);
            break;
        case 2149370008u:
            c.A0 = 2149056512u;
            c.A0 += 6076u;
            c.A1 = c.S1;
            c.RA = 2149370024u;
            TE5_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.A0 = 10u;
                c.RA = 2149370040u;
                func_801CC2C8(c, m);
            }
            c.V1 = mem.ReadU32(c.S1 + 0x00000050u);
            c.V0 = 9u;
            if (c.V1 != c.V0)
            {
                break;
            }
            // TE5_PlaySfxPositional is called with 1647 on every call where the word at 0x50 is 9.
            c.A0 = 1647u;
            c.RA = 2149370064u;
            TE5_PlaySfxPositional(c, m);
            break;
        case 2149370072u:
            c.A0 = 2149056512u;
            c.A0 += 6120u;
            c.A1 = c.S1;
            c.RA = 2149370088u;
            TE5_AnimateEntity(c, m);
            c.V0 = 613548032u;
            c.A0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Cu)); /* lbu $a0, 124($s1) */
            c.V0 = c.V0 | 18725u;
            // Multiplying by 0x24924925 and keeping the high word, then taking hi + (a - hi)/2 and
            // shifting right by 2, gives a / 7 for any byte a. The lines after subtract 7 times
            // that quotient, leaving a % 7. Example: a = 15 gives hi = 2, (15 - 2) >> 1 = 6, (2 +
            // 6) >> 2 = 2, and 15 - 14 = 1.
            ulong unsignedProduct = (ulong)c.A0 * (ulong)c.V0;
            c.LO = (uint)unsignedProduct;
            c.HI = (uint)(unsignedProduct >> 32);
            c.V0 = c.HI;
            c.V1 = c.A0 - c.V0; /* subu $v1, $a0, $v0 */
            c.V1 = c.V1 >> 1; /* srl $v1, $v1, 1 */
            c.V0 = c.V0 + c.V1; /* addu $v0, $v0, $v1 */
            c.V0 = c.V0 >> 2; /* srl $v0, $v0, 2 */
            c.V1 = c.V0 << 3; /* sll $v1, $v0, 3 */
            c.V1 = c.V1 - c.V0; /* subu $v1, $v1, $v0 */
            c.A0 = c.A0 - c.V1; /* subu $a0, $a0, $v1 */
            c.A0 = c.A0 & 0xFFu; /* andi $a0, $a0, 255 */
            // A remainder of 0 means a child is spawned on every seventh value of the byte at 0x7C
            // (0, 7, 14, ...).
            if (c.A0 == 0u)
            {
                c.A0 = 2148007936u;
                c.A0 -= 23544u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149370164u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0; /* or $s0, $v0, $zero */
                // Allocation can fail. A null slot skips the child, but the counter still
                // advances.
                if (c.S0 != 0u)
                {
                    c.A0 = c.S0; /* or $a0, $s0, $zero */
                    c.RA = 2149370184u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
                    c.A0 = 0x00000025u; /* ori $a0, $zero, 37 */
                    c.A1 = c.S1; /* or $a1, $s1, $zero */
                    c.A2 = c.S0; /* or $a2, $s0, $zero */
                    c.RA = 2149370200u;
                    TE5_CreateEntityFromEntity(c, m);
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u)); /* lhu $v0, 20($s1) */
                    if (c.V0 != 0u)
                    {
                        c.RA = 2149370224u;
                        Random_te5(c, m);
                        // The child's x velocity is 0x10000 plus (random & 7) * 0x2800, mirrored
                        // when the facing is 0. Example: random 3 gives 3*5 << 11 = 30720, for a
                        // total of 96256.
                        c.V0 = c.V0 & 7u; /* andi $v0, $v0, 7 */
                        c.V1 = c.V0 << 2; /* sll $v1, $v0, 2 */
                        c.V1 = c.V1 + c.V0; /* addu $v1, $v1, $v0 */
                        c.V1 = c.V1 << 11; /* sll $v1, $v1, 11 */
                        c.V0 = 65536u; /* lui $v0, 1 */
                        c.V1 = c.V1 + c.V0; /* addu $v1, $v1, $v0 */
                        mem.WriteU32(c.S0 + 0x00000008u, c.V1); /* sw $v1, 8($s0) */
                    }
                    else
                    {
                        c.RA = 2149370264u;
                        Random_te5(c, m);
                        c.V0 = c.V0 & 7u; /* andi $v0, $v0, 7 */
                        c.V1 = c.V0 << 2; /* sll $v1, $v0, 2 */
                        c.V1 = c.V1 + c.V0; /* addu $v1, $v1, $v0 */
                        c.V1 = c.V1 << 11; /* sll $v1, $v1, 11 */
                        c.V0 = 4294901760u; /* lui $v0, 65535 */
                        c.V0 = c.V0 - c.V1; /* subu $v0, $v0, $v1 */
                        mem.WriteU32(c.S0 + 0x00000008u, c.V0); /* sw $v0, 8($s0) */
                    }
                    // The child gets a y velocity of 0xFFFA4000 (-0x5C000) and starts 8 units
                    // higher.
                    c.V1 = 4294574080u;
                    c.V0 = (uint)(mem.ReadU16(c.S0 + 0x00000006u));
                    c.V1 = c.V1 | 16384u;
                    mem.WriteU32(c.S0 + 0x0000000Cu, c.V1);
                    c.V0 = c.V0 - 8u;
                    mem.WriteU16(c.S0 + 0x00000006u, (ushort)c.V0);
                }
            }
            c.V0 = (uint)(mem.ReadU8(c.S1 + 0x0000007Cu)); /* lbu $v0, 124($s1) */
            c.V1 = c.V0 + 1u; /* addiu $v1, $v0, 1 */
            c.V0 = (uint)(c.V0 < 97 ? 1 : 0); /* sltiu $v0, $v0, 97 */
            if (c.V0 != 0u)
            {
                mem.WriteU8(c.S1 + 0x0000007Cu, (byte)c.V1); /* sb $v1, 124($s1) */
                break;
            }
            mem.WriteU8(c.S1 + 0x0000007Cu, (byte)c.V1); /* sb $v1, 124($s1) */
            c.A0 = 10u;
            c.RA = 2149370348u;
            func_801CC2C8(c, m);
            break;
        case 2149370356u:
            c.RA = 2149370364u;
            TE5_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            mem.WriteU16(c.S1 + 0x00000014u, (ushort)c.V0);
            c.RA = 2149370380u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
            c.V0 = (uint)((int)c.V0 < 113 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.RA = 2149370400u;
                Random_te5(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u)
                {
                    c.A0 = 5u;
                    c.RA = 2149370420u;
                    func_801CC2C8(c, m);
                    break;
                }
            }
            c.RA = 2149370436u;
            Random_te5(c, m);
            c.V0 = c.V0 & 1u; /* andi $v0, $v0, 1 */
            c.V0 = c.V0 + 1u; /* addiu $v0, $v0, 1 */
            mem.WriteU8(c.S1 + 0x0000007Fu, (byte)c.V0); /* sb $v0, 127($s1) */
            c.RA = 2149370452u;
            Random_te5(c, m);
            c.A0 = 3u; /* ori $a0, $zero, 3 */
            c.V0 = c.V0 & 1u; /* andi $v0, $v0, 1 */
            mem.WriteU8(c.S1 + 0x00000080u, (byte)c.V0); /* sb $v0, 128($s1) */
            c.RA = 2149370468u;
            func_801CC2C8(c, m);
            break;
        case 2149370476u:
            // Spawns five pieces with 0x56 values 40..44. S2 walks an 8-byte table row (x
            // velocity, then y velocity) in step with S3. A failed allocation skips a piece but
            // keeps the count, so table rows stay matched to piece numbers.
            c.S3 = 0u; /* or $s3, $zero, $zero */
            c.S4 = 2148007936u;
            c.S4 -= 11512u;
            c.S2 = 0u; /* or $s2, $zero, $zero */
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4; /* or $a0, $s4, $zero */
                c.A1 = c.S4 + 6016u;
                c.RA = 2149370504u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0; /* or $s0, $v0, $zero */
                if (c.S0 == 0u)
                {
                    c.A0 = 0x00000023u; /* ori $a0, $zero, 35 */
                }
                else
                {
                    c.A0 = 0x00000023u; /* ori $a0, $zero, 35 */
                    c.A1 = c.S1; /* or $a1, $s1, $zero */
                    c.A2 = c.S0; /* or $a2, $s0, $zero */
                    c.RA = 2149370528u;
                    TE5_MakeEntityFromId(c, m);
                    c.V0 = 33120u; /* ori $v0, $zero, 33120 */
                    mem.WriteU16(c.S0 + 0x00000016u, (ushort)c.V0); /* sh $v0, 22($s0) */
                    mem.WriteU16(c.S0 + 0x0000003Cu, (ushort)0); /* sh $zero, 60($s0) */
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000014u)); /* lhu $v1, 20($s1) */
                    c.V0 = 3355443200u; /* lui $v0, 51200 */
                    mem.WriteU32(c.S0 + 0x00000034u, c.V0); /* sw $v0, 52($s0) */
                    c.V0 = c.S3 + 0x00000028u; /* addiu $v0, $s3, 40 */
                    mem.WriteU16(c.S0 + 0x00000056u, (ushort)c.V0); /* sh $v0, 86($s0) */
                    mem.WriteU16(c.S0 + 0x00000014u, (ushort)c.V1); /* sh $v1, 20($s0) */
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u)); /* lhu $v0, 20($s1) */
                    // The table's x velocity is negated when the facing is non-zero.
                    if (c.V0 != 0u)
                    {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2; /* addu $at, $at, $s2 */
                        c.V0 = mem.ReadU32(c.At + 6264u);
                        c.V0 = 0u - c.V0; /* subu $v0, $zero, $v0 */
                    }
                    else
                    {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2; /* addu $at, $at, $s2 */
                        c.V0 = mem.ReadU32(c.At + 6264u);
                    }
                    mem.WriteU32(c.S0 + 0x00000008u, c.V0); /* sw $v0, 8($s0) */
                    c.At = 2149056512u;
                    c.At = c.At + c.S2; /* addu $at, $at, $s2 */
                    c.V1 = mem.ReadU32(c.At + 6268u);
                    c.V0 = 0xDu; /* ori $v0, $zero, 13 */
                    mem.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V0); /* sh $v0, 44($s0) */
                    mem.WriteU32(c.S0 + 0x0000000Cu, c.V1); /* sw $v1, 12($s0) */
                    c.V1 = (uint)((short)mem.ReadU16(c.S0 + 0x00000056u)); /* lh $v1, 86($s0) */
                    c.V0 = 0x28u; /* ori $v0, $zero, 40 */
                    // Only the first piece (0x56 == 40) gets bit 2 of byte 0x19 and an extra
                    // -0x20000 on its y velocity.
                    if (c.V1 != c.V0)
                    {
                        c.V1 = 4294836224u;
                    }
                    else
                    {
                        c.V1 = 4294836224u;
                        c.V0 = (uint)(mem.ReadU8(c.S0 + 0x00000019u)); /* lbu $v0, 25($s0) */
                        c.V0 = c.V0 | 0x00000004u; /* ori $v0, $v0, 4 */
                        mem.WriteU8(c.S0 + 0x00000019u, (byte)c.V0); /* sb $v0, 25($s0) */
                        c.V0 = mem.ReadU32(c.S0 + 0x0000000Cu); /* lw $v0, 12($s0) */
                        c.V0 = c.V0 + c.V1; /* addu $v0, $v0, $v1 */
                        mem.WriteU32(c.S0 + 0x0000000Cu, c.V0); /* sw $v0, 12($s0) */
                    }
                }
                c.S3 = c.S3 + 0x00000001u; /* addiu $s3, $s3, 1 */
                c.V0 = (uint)((int)c.S3 < 5 ? 1 : 0); /* slti $v0, $s3, 5 */
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S2 = c.S2 + 0x00000008u; /* addiu $s2, $s2, 8 */
            }
            c.S2 = c.S2 + 0x00000008u; /* addiu $s2, $s2, 8 */
            SpawnFlailDebris(c, m, mem);
            break;
        case 2149370716u:
            // This follows the same pattern with four pieces, 0x56 values 45..48, and no special
            // first piece.
            c.S3 = 0u; /* or $s3, $zero, $zero */
            c.S4 = 2148007936u;
            c.S4 -= 11512u;
            c.S2 = 0u; /* or $s2, $zero, $zero */
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = c.S4; /* or $a0, $s4, $zero */
                c.A1 = c.S4 + 6016u;
                c.RA = 2149370744u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0; /* or $s0, $v0, $zero */
                if (c.S0 == 0u)
                {
                    c.A0 = 0x00000023u; /* ori $a0, $zero, 35 */
                }
                else
                {
                    c.A0 = 0x00000023u; /* ori $a0, $zero, 35 */
                    c.A1 = c.S1; /* or $a1, $s1, $zero */
                    c.A2 = c.S0; /* or $a2, $s0, $zero */
                    c.RA = 2149370768u;
                    TE5_MakeEntityFromId(c, m);
                    c.V0 = 550u;
                    mem.WriteU16(c.S0 + 0x00000016u, (ushort)c.V0); /* sh $v0, 22($s0) */
                    mem.WriteU16(c.S0 + 0x0000003Cu, (ushort)0); /* sh $zero, 60($s0) */
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000014u)); /* lhu $v1, 20($s1) */
                    c.V0 = 3355443200u; /* lui $v0, 51200 */
                    mem.WriteU32(c.S0 + 0x00000034u, c.V0); /* sw $v0, 52($s0) */
                    c.V0 = c.S3 + 0x0000002Du; /* addiu $v0, $s3, 45 */
                    mem.WriteU16(c.S0 + 0x00000056u, (ushort)c.V0); /* sh $v0, 86($s0) */
                    mem.WriteU16(c.S0 + 0x00000014u, (ushort)c.V1); /* sh $v1, 20($s0) */
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000014u)); /* lhu $v0, 20($s1) */
                    if (c.V0 != 0u)
                    {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2; /* addu $at, $at, $s2 */
                        c.V0 = mem.ReadU32(c.At + 6264u);
                        c.V0 = 0u - c.V0; /* subu $v0, $zero, $v0 */
                    }
                    else
                    {
                        c.At = 2149056512u;
                        c.At = c.At + c.S2; /* addu $at, $at, $s2 */
                        c.V0 = mem.ReadU32(c.At + 6264u);
                    }
                    mem.WriteU32(c.S0 + 0x00000008u, c.V0); /* sw $v0, 8($s0) */
                    c.At = 2149056512u;
                    c.At = c.At + c.S2; /* addu $at, $at, $s2 */
                    c.V1 = mem.ReadU32(c.At + 6268u);
                    c.V0 = 0xDu; /* ori $v0, $zero, 13 */
                    mem.WriteU16(c.S0 + 0x0000002Cu, (ushort)c.V0); /* sh $v0, 44($s0) */
                    mem.WriteU32(c.S0 + 0x0000000Cu, c.V1); /* sw $v1, 12($s0) */
                }
                c.S3 = c.S3 + 0x00000001u; /* addiu $s3, $s3, 1 */
                c.V0 = (uint)((int)c.S3 < 4 ? 1 : 0); /* slti $v0, $s3, 4 */
                if (c.V0 == 0u)
                {
                    break;
                }
                c.S2 = c.S2 + 0x00000008u; /* addiu $s2, $s2, 8 */
            }
            c.S2 = c.S2 + 0x00000008u; /* addiu $s2, $s2, 8 */
            SpawnFlailDebris(c, m, mem);
            break;
        case 2149370964u:
            c.RA = 2149370972u;
            func_801C1AA4(c, m);
            // Each frame adds 0x4000 to the y velocity and 128 to the halfword at 0x1E.
            c.V0 = mem.ReadU32(c.S1 + 0x0000000Cu);
            c.V0 = c.V0 + 16384u;
            mem.WriteU32(c.S1 + 0x0000000Cu, c.V0);
            c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000001Eu));
            c.V1 = (uint)(mem.ReadU8(c.S1 + 0x0000007Cu));
            c.V0 = c.V0 + 128u;
            mem.WriteU16(c.S1 + 0x0000001Eu, (ushort)c.V0);
            c.V0 = c.V1 + 1u;
            // The call that finds the old counter at 5 or more spawns a type-2 entity and resets
            // the counter to 0. Counting from 0, that is every sixth call.
            c.V1 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V1 != 0u)
            {
                mem.WriteU8(c.S1 + 0x0000007Cu, (byte)c.V0);
                break;
            }
            mem.WriteU8(c.S1 + 0x0000007Cu, (byte)c.V0);
            c.A0 = 2148007936u;
            c.A0 -= 11512u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149371036u;
            TE5_AllocEntity(c, m);
            c.S0 = c.V0; /* or $s0, $v0, $zero */
            if (c.S0 == 0u)
            {
                c.A0 = 2u; /* ori $a0, $zero, 2 */
            }
            else
            {
                c.A0 = 2u; /* ori $a0, $zero, 2 */
                c.A1 = c.S1; /* or $a1, $s1, $zero */
                c.A2 = c.S0; /* or $a2, $s0, $zero */
                c.RA = 2149371060u;
                TE5_CreateEntityFromEntity(c, m);
                mem.WriteU16(c.S0 + 0x00000030u, (ushort)0);
                c.RA = 2149371068u;
                Random_te5(c, m);
                c.V1 = (uint)(mem.ReadU16(c.S0 + 0x00000002u));
                // (random & 31) - 16 gives an offset in -16..15 on each axis. Example: 0 gives
                // -16, and 31 gives 15.
                c.V0 = c.V0 & 31u;
                c.V1 = c.V1 - 16u;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 0x00000002u, (ushort)c.V1);
                c.RA = 2149371092u;
                Random_te5(c, m);
                c.V1 = (uint)(mem.ReadU16(c.S0 + 0x00000006u));
                c.V0 = c.V0 & 31u;
                c.V1 = c.V1 - 16u;
                c.V1 = c.V1 + c.V0;
                mem.WriteU16(c.S0 + 0x00000006u, (ushort)c.V1);
            }
            mem.WriteU8(c.S1 + 0x0000007Cu, (byte)0);
            break;
        case 2149371120u:
            c.V0 = 2148073472u;
            c.V0 = (uint)(mem.ReadU16(c.V0 + 28480u));
            // Each bit acts on its rising edge. 0x30 latches for bit 0x80, and 0x2E latches for
            // bit 0x20, after one change to 0x56. Each latch clears when its bit is clear, so
            // holding a bit changes 0x56 only once.
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000030u)); /* lhu $v0, 48($s1) */
                if (c.V0 != 0u)
                {
                    break;
                }
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000056u)); /* lhu $v0, 86($s1) */
                c.V1 = (uint)(mem.ReadU16(c.S1 + 0x00000030u)); /* lhu $v1, 48($s1) */
                c.V0 = c.V0 + 1u; /* addiu $v0, $v0, 1 */
                c.V1 = c.V1 | 1u; /* ori $v1, $v1, 1 */
                mem.WriteU16(c.S1 + 0x00000056u, (ushort)c.V0); /* sh $v0, 86($s1) */
                mem.WriteU16(c.S1 + 0x00000030u, (ushort)c.V1); /* sh $v1, 48($s1) */
            }
            else
            {
                mem.WriteU16(c.S1 + 0x00000030u, (ushort)0);
            }
            c.V0 = 2148073472u;
            c.V0 = (uint)(mem.ReadU16(c.V0 + 28480u));
            c.V0 = c.V0 & 32u;
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(mem.ReadU16(c.S1 + 0x0000002Eu));
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000056u));
                    c.V1 = (uint)(mem.ReadU16(c.S1 + 0x0000002Eu));
                    c.V0 = c.V0 - 1u;
                    c.V1 = c.V1 | 1u;
                    mem.WriteU16(c.S1 + 0x00000056u, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 0x0000002Eu, (ushort)c.V1);
                }
            }
            else
            {
                mem.WriteU16(c.S1 + 0x0000002Eu, (ushort)0);
            }
            break;
        case 2149371264u:
            break;
        case 2149372380u:
            c.A0 = 2149056512u;
            c.A0 += 2156u;
            c.RA = 2149372396u;
            TE5_InitializeEntity(c, m);
            // This case works on the entity in S0, not S1. It copies the halfword 0x98 bytes
            // before S0, minus 1, into 0x24 only when the halfword 0x96 bytes before S0 equals 42.
            c.V1 = (uint)(mem.ReadU16(c.S0 - 0x00000096u));
            c.V0 = 0x2Au; /* ori $v0, $zero, 42 */
            if (c.V1 != c.V0)
            {
                c.A0 = 65536u;
            }
            else
            {
                c.A0 = 65536u;
                c.V0 = (uint)(mem.ReadU16(c.S0 - 0x00000098u));
                c.V0 = c.V0 - 0x00000001u; /* addiu $v0, $v0, -1 */
                mem.WriteU16(c.S0 + 0x00000024u, (ushort)c.V0); /* sh $v0, 36($s0) */
            }
            c.A0 = c.A0 | 0x0000C000u; /* ori $a0, $a0, 49152 */
            c.V1 = (uint)(mem.ReadU8(c.S0 + 0x00000019u)); /* lbu $v1, 25($s0) */
            c.V0 = 1024u; /* ori $v0, $zero, 1024 */
            mem.WriteU16(c.S0 + 0x0000001Au, (ushort)c.V0); /* sh $v0, 26($s0) */
            mem.WriteU16(c.S0 + 0x0000001Cu, (ushort)c.V0); /* sh $v0, 28($s0) */
            c.V0 = 851968u; /* lui $v0, 13 */
            mem.WriteU16(c.S0 + 0x00000056u, (ushort)0); /* sh $zero, 86($s0) */
            mem.WriteU16(c.S0 + 0x0000003Cu, (ushort)0); /* sh $zero, 60($s0) */
            mem.WriteU32(c.S0 + 0x00000008u, c.V0); /* sw $v0, 8($s0) */
            mem.WriteU32(c.S0 + 0x0000000Cu, c.A0); /* sw $a0, 12($s0) */
            mem.WriteU8(c.S0 + 0x00000094u, (byte)0); /* sb $zero, 148($s0) */
            c.V1 = c.V1 | 0x00000003u; /* ori $v1, $v1, 3 */
            mem.WriteU8(c.S0 + 0x00000019u, (byte)c.V1); /* sb $v1, 25($s0) */
            c.RA = 2149372484u;
            Random_te5(c, m);
            // Adds a halfword chosen at random from an 8-entry table to the y position at 0x06.
            c.V0 = c.V0 & 7u; /* andi $v0, $v0, 7 */
            c.V0 = c.V0 << 1; /* sll $v0, $v0, 1 */
            c.V1 = (uint)(mem.ReadU16(c.S0 + 0x00000006u)); /* lhu $v1, 6($s0) */
            c.At = 2149056512u;
            c.At = c.At + c.V0; /* addu $at, $at, $v0 */
            c.V0 = (uint)(mem.ReadU16(c.At + 6340u));
            c.V1 = c.V1 + c.V0; /* addu $v1, $v1, $v0 */
            mem.WriteU16(c.S0 + 0x00000006u, (ushort)c.V1); /* sh $v1, 6($s0) */
            func_801CD474(c, m);
            return;
        case 2149372524u:
            c.RA = 2149372532u;
            TE5_GetSideToPlayer(c, m);
            if (c.V0 != 0u)
            {
                func_801CD474(c, m);
                return;
            }
            c.RA = 2149372548u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0); /* slti $v0, $v0, 33 */
            if (c.V0 != 0u)
            {
                func_801CD474(c, m);
                return;
            }
            c.RA = 2149372568u;
            func_801C1A2C(c, m);
            c.V1 = 715784192u;
            c.V1 = c.V1 | 0x0000AAABu; /* ori $v1, $v1, 43691 */
            c.V0 = c.V0 << 16; /* sll $v0, $v0, 16 */
            // A signed multiply by 0x2AAAAAAB leaves about value / 6 in HI. Shifting by 3 makes it
            // value / 48, and subtracting the sign word rounds negative results toward zero.
            // Example: a return of 3 becomes 3 << 16 = 196608, HI = 32768, and 32768 >> 3 = 4096.
            long signedProduct = (long)(int)c.V0 * (long)(int)c.V1;
            c.LO = (uint)signedProduct;
            c.HI = (uint)(signedProduct >> 32);
            c.V0 = unchecked((uint)((int)c.V0 >> 31)); /* sra $v0, $v0, 31 */
            c.V1 = c.HI;
            c.V1 = unchecked((uint)((int)c.V1 >> 3)); /* sra $v1, $v1, 3 */
            c.V1 = c.V1 - c.V0; /* subu $v1, $v1, $v0 */
            mem.WriteU32(c.S0 + 0x0000000Cu, c.V1); /* sw $v1, 12($s0) */
            c.RA = 2149372608u;
            TE5_GetSideToPlayer(c, m);
            // Side values 0 and 1 take the first address, and larger values take the second.
            c.V0 = unchecked((uint)((int)c.V0 >> 1)); /* sra $v0, $v0, 1 */
            if (c.V0 == 0u)
            {
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149372864u);
                return;
            }
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149372620u);
            return;
        default:
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        }

        c.V0 = (uint)(mem.ReadU16(c.S1 + 0x00000056u));
        c.V0 = c.V0 - 7u;
        // Subtracting 7 and comparing unsigned selects 0x56 values 7..13, since smaller values
        // wrap to large numbers. Those values get 22 and 13 at 0x46/0x47 with offsets (-15, 13).
        // All others get 12 and 22 with zero offsets.
        c.V0 = (uint)(c.V0 < 7u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = 22u;
            c.V0 = 0xCu; /* ori $v0, $zero, 12 */
            mem.WriteU8(c.S1 + 0x00000046u, (byte)c.V0); /* sb $v0, 70($s1) */
            c.V0 = 22u;
            mem.WriteU8(c.S1 + 0x00000047u, (byte)c.V0); /* sb $v0, 71($s1) */
            mem.WriteU16(c.S1 + 0x00000010u, (ushort)0); /* sh $zero, 16($s1) */
            mem.WriteU16(c.S1 + 0x00000012u, (ushort)0); /* sh $zero, 18($s1) */
        }
        else
        {
            c.V0 = 22u;
            mem.WriteU8(c.S1 + 0x00000046u, (byte)c.V0); /* sb $v0, 70($s1) */
            c.V0 = 13u; /* ori $v0, $zero, 13 */
            mem.WriteU8(c.S1 + 0x00000047u, (byte)c.V0); /* sb $v0, 71($s1) */
            // 0xFFFFFFF1 stored as a halfword is -15.
            c.V0 = 4294967281u;
            mem.WriteU16(c.S1 + 0x00000010u, (ushort)c.V0);
            c.V0 = 13u; /* ori $v0, $zero, 13 */
            mem.WriteU16(c.S1 + 0x00000012u, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x00000024u);
        c.S4 = mem.ReadU32(c.SP + 0x00000020u);
        c.S3 = mem.ReadU32(c.SP + 0x0000001Cu);
        c.S2 = mem.ReadU32(c.SP + 0x00000018u);
        c.S1 = mem.ReadU32(c.SP + 0x00000014u);
        c.S0 = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000028u;
    }

    private static void ResetFlailStep(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem)
    {
        // Clears 0x3C and 0x56, then places the links from whatever S3..S6 already hold.
        mem.WriteU16(c.S1 + 0x0000003Cu, (ushort)0); /* sh $zero, 60($s1) */
        mem.WriteU16(c.S1 + 0x00000056u, (ushort)0); /* sh $zero, 86($s1) */
        c.V0 = c.S3 << 16; /* sll $v0, $s3, 16 */
        UpdateFlailLinks(c, m, mem);
    }

    private static void UpdateFlailLinks(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem)
    {
        // Both head offsets are divided by 4 toward zero, with 3 added when negative, to get the
        // step between consecutive links. Example: S3 = -10 gives -7 >> 2 = -2, where a plain
        // shift would give -3.
        c.V1 = (uint)((int)c.V0 >> 16); /* sra $v1, $v0, 16 */
        if ((int)c.V1 >= 0)
        {
            c.V0 = c.S6 << 16; /* sll $v0, $s6, 16 */
        }
        else
        {
            c.V0 = c.S6 << 16; /* sll $v0, $s6, 16 */
            c.V1 = c.V1 + 0x00000003u; /* addiu $v1, $v1, 3 */
        }
        c.V0 = (uint)((int)c.V0 >> 16);
        if ((int)c.V0 >= 0)
        {
            c.V1 = (uint)((int)c.V1 >> 2);
        }
        else
        {
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = c.V0 + 3u;
        }
        c.A2 = mem.ReadU32(c.S1 + 0x00000084u);
        if (c.A2 == 0u)
        {
            c.V0 = (uint)((int)c.V0 >> 2);
        }
        else
        {
            c.V0 = (uint)((int)c.V0 >> 2);
            // T1 and T0 are the per-link y and x steps. The n-th link sits n steps out from the
            // anchor (S4, S5).
            c.T1 = c.V0;
            c.S0 = c.T1 + c.S5;
            c.T0 = c.V1;
            c.A3 = c.T0 + c.S4;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Each link is a square from (x-3, y-3) to (x, y). The corner pairs at 0x08, 0x14,
                // 0x20 and 0x2C share two x values and two y values.
                c.V0 = c.A3 - 3u;
                mem.WriteU16(c.A2 + 0x00000008u, (ushort)c.V0);
                // Reading back the halfwords just written yields the 16-bit truncated coordinates.
                // Those are copied to the remaining corners, so all four corners agree even when x
                // or y wraps.
                c.A0 = (uint)(mem.ReadU16(c.A2 + 0x00000008u));
                mem.WriteU16(c.A2 + 0x00000014u, (ushort)c.A3);
                c.A1 = (uint)(mem.ReadU16(c.A2 + 0x00000014u));
                c.V1 = c.S0 - 3u;
                mem.WriteU16(c.A2 + 0x0000000Au, (ushort)c.V1);
                c.V0 = (uint)(mem.ReadU16(c.A2 + 0x0000000Au));
                c.S0 = c.S0 + c.T1;
                mem.WriteU16(c.A2 + 0x00000016u, (ushort)c.V1);
                c.V0 = c.V0 + 3u;
                mem.WriteU16(c.A2 + 0x00000020u, (ushort)c.A0);
                mem.WriteU16(c.A2 + 0x0000002Cu, (ushort)c.A1);
                mem.WriteU16(c.A2 + 0x00000022u, (ushort)c.V0);
                mem.WriteU16(c.A2 + 0x0000002Eu, (ushort)c.V0);
                // The links form a null-terminated list through the word at offset 0. A null head
                // at 0x84 skips placement entirely.
                c.A2 = mem.ReadU32(c.A2 + 0x00000000u);
                if (c.A2 == 0u)
                {
                    break;
                }
                c.A3 = c.A3 + c.T0;
            }
            c.A3 = c.A3 + c.T0;
        }
        c.V1 = (uint)(mem.ReadU16(c.S2 + 0x00000026u));
        c.V0 = 33u; /* ori $v0, $zero, 33 */
        // The flail lives only while the halfword at 0x26 of the entity 0xBC bytes earlier equals
        // 33. Any other value removes it this frame, after its links have already been placed.
        if (c.V1 != c.V0)
        {
            DestroyFlailEntity(c, m);
        }
        RestoreFlailFrame(c, mem);
    }

    private static void DestroyFlailEntity(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        c.A0 = c.S1; /* or $a0, $s1, $zero */
        c.RA = 2149368476u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
    }

    private static void RestoreFlailFrame(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.PSMemory mem)
    {
        // This pops the 0x30-byte frame pushed at entry, using the same slot layout. Each exit
        // through UpdateFlailLinks or the setup failure passes here exactly once.
        c.RA = mem.ReadU32(c.SP + 0x0000002Cu);
        c.S6 = mem.ReadU32(c.SP + 0x00000028u);
        c.S5 = mem.ReadU32(c.SP + 0x00000024u);
        c.S4 = mem.ReadU32(c.SP + 0x00000020u);
        c.S3 = mem.ReadU32(c.SP + 0x0000001Cu);
        c.S2 = mem.ReadU32(c.SP + 0x00000018u);
        c.S1 = mem.ReadU32(c.SP + 0x00000014u);
        c.S0 = mem.ReadU32(c.SP + 0x00000010u);
        c.SP = c.SP + 0x00000030u;
    }

    private static void ChooseFlailSwing(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem)
    {
        // One random bit picks the variant stored at 0x80. A second random value sets the counter,
        // and the step is 3.
        c.RA = 2149369772u;
        Random_te5(c, m);
        c.V0 = c.V0 & 1u; /* andi $v0, $v0, 1 */
        mem.WriteU8(c.S1 + 0x00000080u, (byte)c.V0); /* sb $v0, 128($s1) */
        c.RA = 2149369784u;
        Random_te5(c, m);
        c.A0 = 3u; /* ori $a0, $zero, 3 */
        SetFlailStepTimer(c, m, mem);
    }

    private static void SetFlailStepTimer(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem)
    {
        // The counter at 0x7F is 1 or 2, taken from the random low bit. A0 carries the step number
        // into func_801CC2C8.
        c.V0 = c.V0 & 1u; /* andi $v0, $v0, 1 */
        c.V0 = c.V0 + 1u; /* addiu $v0, $v0, 1 */
        mem.WriteU8(c.S1 + 0x0000007Fu, (byte)c.V0); /* sb $v0, 127($s1) */
        c.RA = 2149369804u;
        func_801CC2C8(c, m);
    }

    private static void SpawnFlailDebris(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m, ZalriVel.Runtime.Memory.PSMemory mem)
    {
        // Spawns one more type-2 entity with 0x30 = 2, then passes this entity to the routine
        // DestroyFlailEntity also calls.
        c.A0 = 2148007936u;
        c.A0 -= 11512u;
        c.A1 = c.A0 + 6016u;
        c.RA = 2149370916u;
        TE5_AllocEntity(c, m);
        c.S0 = c.V0; /* or $s0, $v0, $zero */
        if (c.S0 == 0u)
        {
            c.A0 = 2u; /* ori $a0, $zero, 2 */
        }
        else
        {
            c.A0 = 2u; /* ori $a0, $zero, 2 */
            c.A1 = c.S1; /* or $a1, $s1, $zero */
            c.A2 = c.S0; /* or $a2, $s0, $zero */
            c.RA = 2149370940u;
            TE5_CreateEntityFromEntity(c, m);
            c.V0 = 2u; /* ori $v0, $zero, 2 */
            mem.WriteU16(c.S0 + 0x00000030u, (ushort)c.V0); /* sh $v0, 48($s0) */
        }
        c.A0 = c.S1; /* or $a0, $s1, $zero */
        c.RA = 2149370956u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
    }
}
