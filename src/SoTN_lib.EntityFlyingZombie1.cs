using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled
{
    public static partial class SoTN_lib { 
#if false // Left out of the build (see README): needs SetEntityVelocityFromAngle_lib, which nothing defines
        /// <summary>
        /// EntityFlyingZombie1
        /// 800f6bdc
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityFlyingZombie1(CpuContext c, IMemory m)
        {
            // Runs one frame of a record whose state is the halfword 0x2c and whose substate is
            // 0x2e. The shared tail after the state handlers always runs last, even after a state
            // handler or the state ≥ 9 skip.
            var mem = (PSMemory)m;
            c.SP -= 32u; // addiu $sp, $sp, -0x20
            mem.WriteU32(c.SP + 20u, c.S1); // sw $s1, 0x14($sp)
            // The record pointer is kept in S1 so it survives the calls below. S0 and S1 are
            // callee-saved, so they are stored here and reloaded at exit.
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 24u, c.RA); // sw $ra, 0x18($sp)
            mem.WriteU32(c.SP + 16u, c.S0); // sw $s0, 0x10($sp)
            c.V0 = mem.ReadU32(c.S1 + 52u); // lw $v0, 0x34($s1)
            c.V0 = c.V0 & 256u; // andi $v0, $v0, 0x100
            // Bit 0x100 of the word at 0x34 is acted on here only in states 6 and up. It forces
            // state 5, clears 0x2e and 0x3c, and stops any running bob (0x7e, 0x80) before the two
            // sounds play. The bit itself is left set.
            if (c.V0 != 0u) // bnel $v0, $zero, L800f6c10
            {
                c.V0 = mem.ReadU16(c.S1 + 44u); // lhu $v0, 0x2c($s1)
                c.V0 = (uint)(c.V0 < 6u ? 1 : 0); // sltiu $v0, $v0, 6
                if (c.V0 != 0u) // bnez $v0, L800f6c10
                {
                    c.V0 = 5u; // addiu $v0, $zero, 5
                } else {
                    c.V0 = 5u; // addiu $v0, $zero, 5
                    c.A0 = 1813u; // addiu $a0, $zero, 0x715
                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0); // sh $v0, 0x2c($s1)
                    mem.WriteU16(c.S1 + 46u, (ushort)0u); // sh $zero, 0x2e($s1)
                    mem.WriteU16(c.S1 + 60u, (ushort)0u); // sh $zero, 0x3c($s1)
                    mem.WriteU16(c.S1 + 126u, (ushort)0u); // sh $zero, 0x7e($s1)
                    mem.WriteU8(c.S1 + 128u, (byte)0u); // sb $zero, 0x80($s1)
                    c.RA = 2149359848u; // jal PlaySfxPositional
                    // Call function directly
                    PlaySfxPositional_lib(c, m);
                    c.A0 = 1681u; // addiu $a0, $zero, 0x691
                    c.RA = 2149359856u; // jal PlaySfxPositional
                    // Call function directly
                    PlaySfxPositional_lib(c, m);
                }
            }
            c.V1 = mem.ReadU16(c.S1 + 44u); // lhu $v1, 0x2c($s1)
            c.V0 = (uint)(c.V1 < 9u ? 1 : 0); // sltiu $v0, $v1, 9
            if (c.V0 == 0u) // beqzl $v0, L800f7328
            {
                c.V0 = c.V1 << 2; // sll $v0, $v1, 2
            } else {
                c.V0 = c.V1 << 2; // sll $v0, $v1, 2
                // States 0 to 8 take a handler from a nine-word table. Any higher state skips
                // straight to the tail.
                c.At = 2149253120u; // lui $at, 0x800e
                c.At += c.V0; // addu $at, $at, $v0
                c.V0 = mem.ReadU32(c.At - 9424u); // lw $v0, -0x24d0($at)
                uint target = c.V0;
                if (target <= 2149360144u) {
                    if (target <= 2149359940u) {
                        if (target == 2149359900u) {goto L_0x6d00;} // L800f6d00
                        if (target == 2149359940u) {goto L_0x6d44;} // L800f6d44
                    } else {
                        if (target == 2149360052u) {goto L_0x6d94;} // L800f6d94
                        if (target == 2149360144u) {goto L_0x6db4;} // L800f6db4
                    }
                } else if (target <= 2149360536u) {
                    if (target == 2149360492u) {goto L_0x7094;} // L800f7094
                    if (target == 2149360536u) {goto L_0x70d8;} // L800f70d8
                } else {
                    if (target == 2149360824u) {goto L_0x71f8;} // L800f71f8
                    if (target == 2149361112u) {goto L_0x7328;} // L800f7328
                }
                // A table value that matches none of the labels is passed to the runtime
                // dispatcher, and this method then returns at once.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
                L_0x6d00:
                c.A0 = 2149056512u; // lui $a0, 0x801f
                c.A0 = (uint)((int)c.A0 + 2180); // addiu $a0, $a0, 0x884
                c.RA = 2149359916u; // jal InitializeEntity
                // Call function directly
                InitializeEntity_lib(c, m);
                c.V0 = 4294967292u; // addiu $v0, $zero, -4
                mem.WriteU16(c.S1 + 16u, (ushort)c.V0); // sh $v0, 0x10($s1)
                c.V0 = 4294967282u; // addiu $v0, $zero, -0xe
                mem.WriteU16(c.S1 + 18u, (ushort)c.V0); // sh $v0, 0x12($s1)
                mem.WriteU8(c.S1 + 128u, (byte)0u); // sb $zero, 0x80($s1)
                goto L_0x7328;
                L_0x6d44:
                c.V0 = mem.ReadU8(c.S1 + 72u); // lbu $v0, 0x48($s1)
                // Negative offsets reach memory before this record. -0xa8, -0x90, -0x8e, -0x6c and
                // -0x6a are 0x14, 0x2c, 0x2e, 0x50 and 0x52 counted from S1-0xbc, the same offsets
                // this method uses for its own fields.
                c.V1 = mem.ReadU16(c.S1 - 168u); // lhu $v1, -0xa8($s1)
                c.V0 = c.V0 & 3u; // andi $v0, $v0, 3
                // The halfword at 0x14 is copied on every call. The state advances only when the
                // low two bits of byte 0x48 are nonzero or bit 0x100 is set. Taking that path
                // clears bit 0x100.
                if (c.V0 != 0u) // bnez $v0, L800f6d7c
                {
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V1); // sh $v1, 0x14($s1)
                } else {
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V1); // sh $v1, 0x14($s1)
                    c.V0 = mem.ReadU32(c.S1 + 52u); // lw $v0, 0x34($s1)
                    c.V0 = c.V0 & 256u; // andi $v0, $v0, 0x100
                    if (c.V0 == 0u) // beqz $v0, L800f7328
                    {
                        goto L_0x7328;
                    }
                }
                c.V0 = mem.ReadU32(c.S1 + 52u); // lw $v0, 0x34($s1)
                c.V1 = 4294967039u; // addiu $v1, $zero, -0x101
                c.V0 = c.V0 & c.V1; // and $v0, $v0, $v1
                c.V1 = mem.ReadU16(c.S1 + 44u); // lhu $v1, 0x2c($s1)
                mem.WriteU16(c.S1 + 60u, (ushort)0u); // sh $zero, 0x3c($s1)
                mem.WriteU32(c.S1 + 52u, c.V0); // sw $v0, 0x34($s1)
                c.V0 = 2147745792u; // lui $v0, 0x8005
                c.V0 = mem.ReadU32(c.V0 - 14328u); // lw $v0, -0x37f8($v0)
                c.V1 = c.V1 + 1u; // addiu $v1, $v1, 1
                c.A0 = mem.ReadU16(c.V0 + 564u); // lhu $a0, 0x234($v0)
                c.V0 = 4u; // addiu $v0, $zero, 4
                mem.WriteU16(c.S1 - 144u, (ushort)c.V0); // sh $v0, -0x90($s1)
                mem.WriteU16(c.S1 - 142u, (ushort)0u); // sh $zero, -0x8e($s1)
                mem.WriteU16(c.S1 - 108u, (ushort)0u); // sh $zero, -0x6c($s1)
                mem.WriteU16(c.S1 - 106u, (ushort)0u); // sh $zero, -0x6a($s1)
                mem.WriteU16(c.S1 + 44u, (ushort)c.V1); // sh $v1, 0x2c($s1)
                mem.WriteU16(c.S1 + 62u, (ushort)c.A0); // sh $a0, 0x3e($s1)
                goto L_0x7328; // j L800f7328
                L_0x6d94:
                c.V1 = mem.ReadU16(c.S1 + 46u); // lhu $v1, 0x2e($s1)
                c.V0 = 3u; // addiu $v0, $zero, 3
                if (c.V1 != 0u) // bne $v1, $zero, L800f6dc4
                {
                    mem.WriteU16(c.S1 + 60u, (ushort)c.V0); // sh $v0, 0x3c($s1)
                } else {
                    mem.WriteU16(c.S1 + 60u, (ushort)c.V0); // sh $v0, 0x3c($s1)
                    // On the first substep the word at 0x0c is set to 0xFFFF3000 (-53248). It
                    // rises by 0x800 after each move, so it reaches 0 after 26 calls.
                    c.V1 = 4294901760u; // lui $v1, 0xffff
                    c.V0 = mem.ReadU16(c.S1 + 46u); // lhu $v0, 0x2e($s1)
                    c.V1 = c.V1 | 12288u; // ori $v1, $v1, 0x3000
                    mem.WriteU32(c.S1 + 12u, c.V1); // sw $v1, 0xc($s1)
                    c.V0 = c.V0 + 1u; // addiu $v0, $v0, 1
                    mem.WriteU16(c.S1 + 46u, (ushort)c.V0); // sh $v0, 0x2e($s1)
                }
                c.RA = 2149360100u; // jal MoveEntity
                // Call function directly
                MoveEntity_lib(c, m);
                c.A0 = 2149056512u; // lui $a0, 0x801f
                c.A0 = (uint)((int)c.A0 + 10372); // addiu $a0, $a0, 0x2884
                c.V0 = mem.ReadU32(c.S1 + 12u); // lw $v0, 0xc($s1)
                c.A1 = c.S1; // or $a1, $s1, $zero
                c.V0 = c.V0 + 2048u; // addiu $v0, $v0, 0x800
                mem.WriteU32(c.S1 + 12u, c.V0); // sw $v0, 0xc($s1)
                c.RA = 2149360128u; // jal AnimateEntity
                // Call function directly
                AnimateEntity_lib(c, m);
                // A nonzero result from AnimateEntity keeps this state. A zero result clears the
                // substate and sets state 6 through the shared store.
                if (c.V0 != 0u) // bnezl $v0, L800f7328
                {
                    c.V0 = 6u; // addiu $v0, $zero, 6
                    goto L_0x7328;
                }
                c.V0 = 6u; // addiu $v0, $zero, 6
                mem.WriteU16(c.S1 + 46u, (ushort)0u); // sh $zero, 0x2e($s1)
                goto L_0x7098;
                L_0x6db4:
                c.V1 = mem.ReadU16(c.S1 + 46u); // lhu $v1, 0x2e($s1)
                if (c.V1 == 0u) // beqzl $v1, L800f6dcc
                {
                    c.V0 = 1u; // addiu $v0, $zero, 1
                } else {
                    c.V0 = 1u; // addiu $v0, $zero, 1
                    if (c.V1 != c.V0) // bne $v1, $v0, L800f7328
                    {
                        goto L_0x7328;
                    }
                    goto L_0x6da4;
                }
                c.V1 = mem.ReadU32(c.S1 + 0u); // lw $v1, 0x0($s1)
                c.A0 = 2147942400u; // lui $a0, 0x8008
                c.A0 = mem.ReadU32(c.A0 + 13272u); // lw $a0, 0x33d8($a0)
                c.V0 = mem.ReadU32(c.S1 + 4u); // lw $v0, 0x4($s1)
                c.A1 = 2147942400u; // lui $a1, 0x8008
                c.A1 = mem.ReadU32(c.A1 + 13276u); // lw $a1, 0x33dc($a1)
                c.A0 = c.V1 - c.A0; // subu $a0, $v1, $a0
                c.A1 = c.A1 - c.V0; // subu $a1, $a1, $v0
                c.RA = 2149360212u; // jal ratan2
                // Call function directly
                SoTN_main.ratan2(c, m);
                // Shifting left 16 and then arithmetic right 16 sign-extends the low half of the
                // result, so 0xF000 becomes -4096. Only the raw 16 bits are stored at 0x1e.
                c.S0 = c.V0 << 16; // sll $s0, $v0, 16
                c.S0 = (uint)((int)c.S0 >> 16); // sra $s0, $s0, 16
                c.A0 = c.S0; // or $a0, $s0, $zero
                mem.WriteU16(c.S1 + 30u, (ushort)c.V0); // sh $v0, 0x1e($s1)
                c.RA = 2149360232u; // jal rsin
                // Call function directly
                SoTN_main.rsin(c, m);
                c.A0 = c.S0; // or $a0, $s0, $zero
                // (v<<2)+v then <<3 is 40*v. For example, a result of 4096 becomes 163840. The cos
                // term below is negated before being stored at 0x0c.
                c.V1 = c.V0 << 2; // sll $v1, $v0, 2
                c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                c.V1 = c.V1 << 3; // sll $v1, $v1, 3
                mem.WriteU32(c.S1 + 8u, c.V1); // sw $v1, 0x8($s1)
                c.RA = 2149360256u; // jal rcos
                // Call function directly
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 2; // sll $v1, $v0, 2
                c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
                c.V1 = c.V1 << 3; // sll $v1, $v1, 3
                c.V0 = mem.ReadU16(c.S1 + 46u); // lhu $v0, 0x2e($s1)
                c.V1 = 0u - c.V1; // subu $v1, $zero, $v1
                mem.WriteU32(c.S1 + 12u, c.V1); // sw $v1, 0xc($s1)
                c.V1 = 2u; // addiu $v1, $zero, 2
                // The countdown at 0x7c starts at 2, so the first child appears 2 calls into
                // substep 1 and then every 6.
                mem.WriteU16(c.S1 + 124u, (ushort)c.V1); // sh $v1, 0x7c($s1)
                goto L_0x7090; // j L800f7090
                L_0x6da4:
                c.A0 = 2149056512u; // lui $a0, 0x801f
                c.A0 = (uint)((int)c.A0 + 10268); // addiu $a0, $a0, 0x281c
                c.RA = 2149360308u; // jal UnkCollisionFunc3
                // Call function directly
                UnkCollisionFunc3_lib(c, m);
                c.V0 = c.V0 & 1u; // andi $v0, $v0, 1
                if (c.V0 != 0u) // beqzl $v0, L800f6e50
                {
                    c.A0 = 2148007936u; // lui $a0, 0x8008
                    c.A0 = (uint)((int)c.A0 - 22184); // addiu $a0, $a0, -0x56a8
                    c.A1 = (uint)((int)c.A0 + 6016); // addiu $a1, $a0, 0x1780
                    c.RA = 2149360336u; // jal AllocEntity
                    // Call function directly
                    AllocEntity_lib(c, m);
                    c.S0 = c.V0; // or $s0, $v0, $zero
                    if (c.S0 == 0u) // beqzl $s0, L800f6e40
                    {
                        c.A0 = 2u; // addiu $a0, $zero, 2
                    } else {
                        c.A0 = 2u; // addiu $a0, $zero, 2
                        c.A1 = c.S1; // or $a1, $s1, $zero
                        c.A2 = c.S0; // or $a2, $s0, $zero
                        c.RA = 2149360360u; // jal CreateEntityFromEntity
                        // Call function directly
                        CreateEntityFromEntity_lib(c, m);
                        c.V0 = 3u; // addiu $v0, $zero, 3
                        mem.WriteU16(c.S0 + 48u, (ushort)c.V0); // sh $v0, 0x30($s0)
                    }
                    // The record is destroyed whether or not AllocEntity found a free slot.
                    c.A0 = c.S1; // or $a0, $s1, $zero
                    c.RA = 2149360376u; // jal DestroyEntity
                    // Call function directly
                    DestroyEntity_lib(c, m);
                    goto L_0x7328;
                }
                c.V0 = mem.ReadU16(c.S1 + 124u); // lhu $v0, 0x7c($s1)
                c.V0 = c.V0 - 1u; // addiu $v0, $v0, -1
                mem.WriteU16(c.S1 + 124u, (ushort)c.V0); // sh $v0, 0x7c($s1)
                c.V0 = c.V0 & 65535u; // andi $v0, $v0, 0xffff
                if (c.V0 != 0u) // bnez $v0, L800f7328
                {
                    goto L_0x7328;
                }
                c.A0 = 2148007936u; // lui $a0, 0x8008
                c.A0 = (uint)((int)c.A0 - 22184); // addiu $a0, $a0, -0x56a8
                c.A1 = (uint)((int)c.A0 + 6016); // addiu $a1, $a0, 0x1780
                c.RA = 2149360428u; // jal AllocEntity
                // Call function directly
                AllocEntity_lib(c, m);
                c.S0 = c.V0; // or $s0, $v0, $zero
                if (c.S0 == 0u) // beqzl $s0, L800f6eb4
                {
                    c.A0 = 2u; // addiu $a0, $zero, 2
                } else {
                    c.A0 = 2u; // addiu $a0, $zero, 2
                    c.A1 = c.S1; // or $a1, $s1, $zero
                    c.A2 = c.S0; // or $a2, $s0, $zero
                    c.RA = 2149360452u; // jal CreateEntityFromEntity
                    // Call function directly
                    CreateEntityFromEntity_lib(c, m);
                    c.V0 = 1u; // addiu $v0, $zero, 1
                    mem.WriteU16(c.S0 + 48u, (ushort)c.V0); // sh $v0, 0x30($s0)
                    c.V0 = 4u; // addiu $v0, $zero, 4
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0); // sb $v0, 0x19($s0)
                    c.V0 = mem.ReadU16(c.S1 + 30u); // lhu $v0, 0x1e($s1)
                    mem.WriteU16(c.S0 + 30u, (ushort)c.V0); // sh $v0, 0x1e($s0)
                }
                // The countdown is reset to 6 even when no slot was free, so a failed spawn is
                // skipped until the next period.
                c.V0 = 6u; // addiu $v0, $zero, 6
                mem.WriteU16(c.S1 + 124u, (ushort)c.V0); // sh $v0, 0x7c($s1)
                goto L_0x7328; // j L800f7328
                L_0x7094:
                c.RA = 2149360500u; // jal MoveEntity
                // Call function directly
                MoveEntity_lib(c, m);
                c.V1 = mem.ReadU32(c.S1 + 12u); // lw $v1, 0xc($s1)
                c.V0 = 32768u; // lui $v0, 0x8000
                c.V1 = c.V1 + 2048u; // addiu $v1, $v1, 0x800
                // The comparison is signed, so a negative word keeps climbing. Only a sum above
                // 0x8000 ends the state. From 0 that takes 17 calls, because 16 × 0x800 equals
                // 0x8000 and is not yet past it.
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0); // slt $v0, $v0, $v1
                if (c.V0 == 0u) // beqz $v0, L800f7328
                {
                    mem.WriteU32(c.S1 + 12u, c.V1); // sw $v1, 0xc($s1)
                    goto L_0x7328;
                }
                mem.WriteU32(c.S1 + 12u, c.V1); // sw $v1, 0xc($s1)
                c.V0 = 7u; // addiu $v0, $zero, 7
                mem.WriteU32(c.S1 + 12u, 0u); // sw $zero, 0xc($s1)
                goto L_0x7098;
                L_0x70d8:
                c.RA = 2149360544u; // jal Random
                // Call function directly
                Random_lib(c, m);
                // There is a 1 in 128 chance per call of starting a bob.
                c.V0 = c.V0 & 127u; // andi $v0, $v0, 0x7f
                if (c.V0 != 0u) // bnez $v0, L800f70f0
                {
                    c.V0 = 1u; // addiu $v0, $zero, 1
                } else {
                    c.V0 = 1u; // addiu $v0, $zero, 1
                    mem.WriteU8(c.S1 + 128u, (byte)c.V0); // sb $v0, 0x80($s1)
                }
                c.RA = 2149360568u; // jal Random
                // Call function directly
                Random_lib(c, m);
                // There is a 1 in 32 chance per call of spawning type 0x1d. The halfword at +2 is
                // the upper half of the word at +0, so the child is shifted -4 or +4 by Random bit
                // 3, and its +6 halfword is raised by 13.
                c.V0 = c.V0 & 31u; // andi $v0, $v0, 0x1f
                if (c.V0 == 0u) // bnez $v0, L800f7134
                {
                    c.A0 = 2148007936u; // lui $a0, 0x8008
                    c.A0 = (uint)((int)c.A0 - 10152); // addiu $a0, $a0, -0x27a8
                    c.A1 = (uint)((int)c.A0 + 6016); // addiu $a1, $a0, 0x1780
                    c.RA = 2149360596u; // jal AllocEntity
                    // Call function directly
                    AllocEntity_lib(c, m);
                    c.S0 = c.V0; // or $s0, $v0, $zero
                    if (c.S0 == 0u) // beqzl $s0, L800f7134
                    {
                        c.A0 = 29u; // addiu $a0, $zero, 0x1d
                    } else {
                        c.A0 = 29u; // addiu $a0, $zero, 0x1d
                        c.A1 = c.S1; // or $a1, $s1, $zero
                        c.A2 = c.S0; // or $a2, $s0, $zero
                        c.RA = 2149360620u; // jal CreateEntityFromEntity
                        // Call function directly
                        CreateEntityFromEntity_lib(c, m);
                        c.RA = 2149360628u; // jal Random
                        // Call function directly
                        Random_lib(c, m);
                        c.V1 = 2149384192u; // lui $v1, 0x8009
                        c.V1 = (uint)((int)c.V1 - 27036); // addiu $v1, $v1, -0x69dc
                        c.A0 = mem.ReadU16(c.S0 + 2u); // lhu $a0, 0x2($s0)
                        c.V0 = c.V0 & 8u; // andi $v0, $v0, 8
                        mem.WriteU32(c.S0 + 40u, c.V1); // sw $v1, 0x28($s0)
                        c.V1 = mem.ReadU16(c.S0 + 6u); // lhu $v1, 0x6($s0)
                        c.A0 = c.A0 - 4u; // addiu $a0, $a0, -4
                        c.A0 = c.A0 + c.V0; // addu $a0, $a0, $v0
                        c.V1 = c.V1 + 13u; // addiu $v1, $v1, 0xd
                        mem.WriteU16(c.S0 + 2u, (ushort)c.A0); // sh $a0, 0x2($s0)
                        mem.WriteU16(c.S0 + 6u, (ushort)c.V1); // sh $v1, 0x6($s0)
                    }
                }
                c.V0 = mem.ReadU16(c.S1 + 46u); // lhu $v0, 0x2e($s1)
                if (c.V0 == 0u) // bnez $v0, L800f7164
                {
                    c.RA = 2149360696u; // jal func_800EA538
                    // Call function directly
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149329316u);
                    c.V0 = c.V0 & 1u; // andi $v0, $v0, 1
                    // The flag at 0x14 becomes the inverse of bit 0 of the dispatched routine's
                    // result. It then selects 0x8000 for the word at 0x08 when set, or 0xFFFF8000
                    // when clear.
                    c.V0 = (uint)((c.V0 == 0u) ? 1 : 0); // sltiu $v0, $v0, 1
                    mem.WriteU16(c.S1 + 20u, (ushort)c.V0); // sh $v0, 0x14($s1)
                    c.V0 = mem.ReadU16(c.S1 + 20u); // lhu $v0, 0x14($s1)
                    if (c.V0 != 0u) // beqz $v0, L800f7130
                    {
                        c.V0 = 32768u; // lui $v0, 0x8000
                    } else {
                        c.V0 = 32768u; // lui $v0, 0x8000
                        c.V0 = 4294934528u; // lui $v0, 0xffff
                    }
                    mem.WriteU32(c.S1 + 8u, c.V0); // sw $v0, 0x8($s1)
                    c.V0 = mem.ReadU16(c.S1 + 46u); // lhu $v0, 0x2e($s1)
                    c.V1 = 96u; // addiu $v1, $zero, 0x60
                    // This movement lasts 96 calls, after which 0x50, 0x52 and the substate are
                    // cleared and the state goes up by one.
                    mem.WriteU16(c.S1 + 124u, (ushort)c.V1); // sh $v1, 0x7c($s1)
                    goto L_0x7090; // j L800f7090
                }
                c.RA = 2149360756u; // jal MoveEntity
                MoveEntity_lib(c, m);
                c.A0 = 2149056512u; // lui $a0, 0x801f
                c.A0 = (uint)((int)c.A0 + 10312); // addiu $a0, $a0, 0x2848
                c.A1 = c.S1; // or $a1, $s1, $zero
                c.RA = 2149360772u; // jal AnimateEntity
                AnimateEntity_lib(c, m);
                c.V0 = mem.ReadU16(c.S1 + 124u); // lhu $v0, 0x7c($s1)
                c.V0 = c.V0 - 1u; // addiu $v0, $v0, -1
                mem.WriteU16(c.S1 + 124u, (ushort)c.V0); // sh $v0, 0x7c($s1)
                c.V0 = c.V0 & 65535u; // andi $v0, $v0, 0xffff
                if (c.V0 != 0u) // bnez $v0, L800f7328
                {
                    goto L_0x7328;
                }
                c.V0 = mem.ReadU16(c.S1 + 44u); // lhu $v0, 0x2c($s1)
                mem.WriteU16(c.S1 + 80u, (ushort)0u); // sh $zero, 0x50($s1)
                mem.WriteU16(c.S1 + 82u, (ushort)0u); // sh $zero, 0x52($s1)
                mem.WriteU16(c.S1 + 46u, (ushort)0u); // sh $zero, 0x2e($s1)
                c.V0 = c.V0 + 1u; // addiu $v0, $v0, 1
                goto L_0x7098;
                L_0x71f8:
                c.V0 = mem.ReadU16(c.S1 + 46u); // lhu $v0, 0x2e($s1)
                c.S0 = 2147942400u; // lui $s0, 0x8008
                c.S0 = (uint)((int)c.S0 + 13272); // addiu $s0, $s0, 0x33d8
                if (c.V0 != 0u) // bnez $v0, L800f7250
                {
                    c.A0 = c.S1; // or $a0, $s1, $zero
                    goto L_0x7250;
                }
                c.A0 = c.S1; // or $a0, $s1, $zero
                c.A1 = c.S0; // or $a1, $s0, $zero
                // This movement lasts 64 calls. The dispatched result is sign-extended from 16
                // bits and passed with 6 to SetEntityVelocityFromAngle.
                c.V0 = 64u; // addiu $v0, $zero, 0x40
                mem.WriteU16(c.S1 + 124u, (ushort)c.V0); // sh $v0, 0x7c($s1)
                c.RA = 2149360860u; // jal func_800EA538
                // Call function directly
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149330928u);
                c.V0 = c.V0 << 16; // sll $v0, $v0, 16
                c.A0 = (uint)((int)c.V0 >> 16); // sra $a0, $v0, 16
                c.A1 = 6u; // addiu $a1, $zero, 6
                c.RA = 2149360876u; // jal SetEntityVelocityFromAngle
                // Call function directly
                SetEntityVelocityFromAngle_lib(c, m);
                c.V0 = mem.ReadU16(c.S1 + 46u); // lhu $v0, 0x2e($s1)
                L_0x7090:
                c.V0 = c.V0 + 1u; // addiu $v0, $v0, 1
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0); // sh $v0, 0x2e($s1)
                goto L_0x7328;
                L_0x7250:
                c.RA = 2149360904u; // jal Random
                // Call function directly
                Random_lib(c, m);
                c.V0 = c.V0 & 127u; // andi $v0, $v0, 0x7f
                if (c.V0 != 0u) // bnez $v0, L800f7264
                {
                    c.V0 = 1u; // addiu $v0, $zero, 1
                } else {
                    c.V0 = 1u; // addiu $v0, $zero, 1
                    mem.WriteU8(c.S1 + 128u, (byte)c.V0); // sb $v0, 0x80($s1)
                }
                c.RA = 2149360928u; // jal Random
                // Call function directly
                Random_lib(c, m);
                c.V0 = c.V0 & 31u; // andi $v0, $v0, 0x1f
                if (c.V0 == 0u) // bnez $v0, L800f72ac
                {
                    c.A0 = 2148007936u; // lui $a0, 0x8008
                    c.A0 = (uint)((int)c.A0 - 10152); // addiu $a0, $a0, -0x27a8
                    c.A1 = (uint)((int)c.A0 + 6016); // addiu $a1, $a0, 0x1780
                    c.RA = 2149360956u; // jal AllocEntity
                    // Call function directly
                    AllocEntity_lib(c, m);
                    c.S0 = c.V0; // or $s0, $v0, $zero
                    if (c.S0 == 0u) // beqzl $s0, L800f72ac
                    {
                        c.A0 = 29u; // addiu $a0, $zero, 0x1d
                    } else {
                        c.A0 = 29u; // addiu $a0, $zero, 0x1d
                        c.A1 = c.S1; // or $a1, $s1, $zero
                        c.A2 = c.S0; // or $a2, $s0, $zero
                        c.RA = 2149360980u; // jal CreateEntityFromEntity
                        // Call function directly
                        CreateEntityFromEntity_lib(c, m);
                        c.RA = 2149360988u; // jal Random
                        // Call function directly
                        Random_lib(c, m);
                        c.V1 = 2149384192u; // lui $v1, 0x8009
                        c.V1 = (uint)((int)c.V1 - 27036); // addiu $v1, $v1, -0x69dc
                        c.A0 = mem.ReadU16(c.S0 + 2u); // lhu $a0, 0x2($s0)
                        c.V0 = c.V0 & 8u; // andi $v0, $v0, 8
                        mem.WriteU32(c.S0 + 40u, c.V1); // sw $v1, 0x28($s0)
                        c.V1 = mem.ReadU16(c.S0 + 6u); // lhu $v1, 0x6($s0)
                        c.A0 = c.A0 - 4u; // addiu $a0, $a0, -4
                        c.A0 = c.A0 + c.V0; // addu $a0, $a0, $v0
                        c.V1 = c.V1 + 13u; // addiu $v1, $v1, 0xd
                        mem.WriteU16(c.S0 + 2u, (ushort)c.A0); // sh $a0, 0x2($s0)
                        mem.WriteU16(c.S0 + 6u, (ushort)c.V1); // sh $v1, 0x6($s0)
                    }
                }
                c.RA = 2149361040u; // jal MoveEntity
                // Call function directly
                MoveEntity_lib(c, m);
                c.A0 = 2149056512u; // lui $a0, 0x801f
                c.A0 = (uint)((int)c.A0 + 10312); // addiu $a0, $a0, 0x2848
                c.A1 = c.S1; // or $a1, $s1, $zero
                c.RA = 2149361056u; // jal AnimateEntity
                // Call function directly
                AnimateEntity_lib(c, m);
                c.V0 = mem.ReadU16(c.S1 + 124u); // lhu $v0, 0x7c($s1)
                c.V1 = 65535u; // addiu $v1, $zero, -1
                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                mem.WriteU16(c.S1 + 124u, (ushort)c.V0); // sh $v0, 0x7c($s1)
                c.V0 = c.V0 & 65535u; // andi $v0, $v0, 0xffff
                if (c.V0 != 0u) // bnez $v0, L800f7328
                {
                    goto L_0x7328;
                }
                c.V0 = mem.ReadU16(c.S1 + 44u); // lhu $v0, 0x2c($s1)
                mem.WriteU32(c.S1 + 12u, 0u); // sw $zero, 0xc($s1)
                mem.WriteU16(c.S1 + 80u, (ushort)0u); // sh $zero, 0x50($s1)
                mem.WriteU16(c.S1 + 82u, (ushort)0u); // sh $zero, 0x52($s1)
                mem.WriteU16(c.S1 + 46u, (ushort)0u); // sh $zero, 0x2e($s1)
                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                L_0x7098:
                mem.WriteU16(c.S1 + 44u, (ushort)c.V0); // sh $v0, 0x2c($s1)
            }
            L_0x7328:
            c.V0 = mem.ReadU16(c.S1 + 44u); // lhu $v0, 0x2c($s1)
            c.V0 = (uint)(c.V0 < 2u ? 1 : 0); // sltiu $v0, $v0, 2
            if (c.V0 != 0u) // beqz $v0, L800f7358
            {
                // In states 0 and 1, the halfwords at +2 and +6 copy the upper halves of the words
                // at S1-0xbc and S1-0xb8.
                c.V0 = mem.ReadU16(c.S1 - 186u); // lhu $v0, -0xba($s1)
                c.V1 = mem.ReadU16(c.S1 - 182u); // lhu $v1, -0xb6($s1)
                mem.WriteU16(c.S1 + 2u, (ushort)c.V0); // sh $v0, 0x2($s1)
                mem.WriteU16(c.S1 + 6u, (ushort)c.V1); // sh $v1, 0x6($s1)
            }
            c.V0 = mem.ReadU8(c.S1 + 128u); // lbu $v0, 0x80($s1)
            if (c.V0 == 0u) // beqz $v0, L800f73e0
            {
                c.V0 = 2863267840u; // lui $v0, 0xaaaa
            } else {
                c.V0 = 2863267840u; // lui $v0, 0xaaaa
                c.A0 = 2147745792u; // lui $a0, 0x8005
                c.A0 = mem.ReadU32(c.A0 - 13928u); // lw $a0, -0x3668($a0)
                c.V0 = c.V0 | 43691u; // ori $v0, $v0, 0xaaab
                ulong res = (ulong)c.A0 * (ulong)c.V0;
                c.LO = (uint)res;
                c.HI = (uint)(res >> 32);
                c.V1 = c.HI;
                c.V1 = c.V1 >> 1; // srl $v1, $v1, 1
                c.V0 = c.V1 << 1; // sll $v0, $v1, 1
                c.V0 = c.V0 + c.V1; // addu $v0, $v0, $v1
                if (c.A0 == c.V0) // bne $a0, $v0, L800f73e0
                {
                    c.V0 = mem.ReadU16(c.S1 + 126u); // lhu $v0, 0x7e($s1)
                    c.V1 = mem.ReadU16(c.S1 + 126u); // lhu $v1, 0x7e($s1)
                    c.V0 = c.V0 << 1; // sll $v0, $v0, 1
                    c.At = 2149056512u; // lui $at, 0x801f
                    c.At += c.V0; // addu $at, $at, $v0
                    // The halfword at +6 gets a delta added from a 16-bit table at 0x801f28a0. The
                    // table is indexed by 0x7e before the index is incremented, so entries 0 to 23
                    // are used. One step runs every third count, so a full bob takes 24 steps, or
                    // 72 counts.
                    c.A0 = mem.ReadU16(c.At + 10400u); // lhu $a0, 0x28a0($at)
                    c.V0 = mem.ReadU16(c.S1 + 6u); // lhu $v0, 0x6($s1)
                    c.V1 = c.V1 + 1u; // addiu $v1, $v1, 1
                    mem.WriteU16(c.S1 + 126u, (ushort)c.V1); // sh $v1, 0x7e($s1)
                    c.V1 = mem.ReadU16(c.S1 + 126u); // lhu $v1, 0x7e($s1)
                    c.V0 = c.V0 + c.A0; // addu $v0, $v0, $a0
                    // The limit is checked after the increment. The 24th step clears both 0x7e and
                    // 0x80, which ends the bob, and the next bob starts again at entry 0.
                    c.V1 = (uint)(c.V1 < 24u ? 1 : 0); // slti $v1, $v1, 0x18
                    if (c.V1 != 0u) // bnez $v1, L800f73e0
                    {
                        mem.WriteU16(c.S1 + 6u, (ushort)c.V0); // sh $v0, 0x6($s1)
                    } else {
                        mem.WriteU16(c.S1 + 6u, (ushort)c.V0); // sh $v0, 0x6($s1)
                        mem.WriteU16(c.S1 + 126u, (ushort)0u); // sh $zero, 0x7e($s1)
                        mem.WriteU8(c.S1 + 128u, (byte)0u); // sb $zero, 0x80($s1)
                    }
                }
            }
            c.RA = mem.ReadU32(c.SP + 24u); // lw $ra, 0x18($sp)
            c.S1 = mem.ReadU32(c.SP + 20u); // lw $s1, 0x14($sp)
            c.S0 = mem.ReadU32(c.SP + 16u); // lw $s0, 0x10($sp)
            c.SP = c.SP + 32u; // addiu $sp, $sp, 0x20
            // return;
        }
#endif
        /// <summary>
        /// StageNamePopupDissolver_lib
        /// 801f6f90
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void StageNamePopupDissolver_lib(CpuContext c, IMemory m)
        {
            // Steps a popup record by its mode byte 0x2b. Only RA is saved, because this call is
            // the only one made.
            var mem = (PSMemory)m;
            c.SP -= 24u; // addiu $sp, $sp, -0x18
            mem.WriteU32(c.SP + 16u, c.RA); // sw $ra, 0x10($sp)
            // Byte 0x2b holds the mode. Mode 0 runs the timer, 1 adds to the halfwords, 2
            // subtracts from them, and any other value returns without doing anything.
            c.V1 = mem.ReadU8(c.A0 + 43u); // lbu $v1, 0x2b($a0)
            c.V0 = 1u; // addiu $v0, $zero, 1
            if (c.V1 == c.V0) // bne $v1, $v0, L801f6fe4
            {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 2
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti $v0, $v1, 2
                if (c.V0 != 0u) // bnez $v0, L801f6fdc
                {
                    if (c.V1 != 0u) // bne $v1, $zero, L801f7440
                    {
                        goto L_0x7440;
                    }
                } else {
                    c.V0 = 2u; // addiu $v0, $zero, 2
                    if (c.V1 != c.V0) // bne $v1, $v0, L801f7440
                    {
                        goto L_0x7440;
                    }
                    goto L_0x7034;
                }
                // Byte 0x13 acts as a two-way timer. Values 1 to 127 count down, and reaching 0
                // sets mode 1. Values 128 to 255 count up, and wrapping to 0 sets mode 2. For
                // example, 3 reaches mode 1 after 3 calls and 253 reaches mode 2 after 3 calls. A
                // starting 0 drops to 255 and then wraps, giving mode 2 after 2 calls.
                c.V0 = mem.ReadU8(c.A0 + 19u); // lbu $v0, 0x13($a0)
                c.V0 = (uint)(c.V0 < 128u ? 1 : 0); // sltiu $v0, $v0, 0x80
                if (c.V0 != 0u) // beqzl $v0, L801f700c
                {
                    c.V0 = mem.ReadU8(c.A0 + 19u); // lbu $v0, 0x13($a0)
                    c.V0 = c.V0 - 1u; // addiu $v0, $v0, -1
                    mem.WriteU8(c.A0 + 19u, (byte)c.V0); // sb $v0, 0x13($a0)
                    c.V0 = c.V0 & 255u; // andi $v0, $v0, 0xff
                    if (c.V0 != 0u) // bnez $v0, L801f7030
                    {
                        c.V0 = 1u; // addiu $v0, $zero, 1
                    } else {
                        c.V0 = 1u; // addiu $v0, $zero, 1
                        mem.WriteU8(c.A0 + 43u, (byte)c.V0); // sb $v0, 0x2b($a0)
                    }
                } else {
                    c.V0 = mem.ReadU8(c.A0 + 19u); // lbu $v0, 0x13($a0)
                    c.V0 = c.V0 + 1u; // addiu $v0, $v0, 1
                    mem.WriteU8(c.A0 + 19u, (byte)c.V0); // sb $v0, 0x13($a0)
                    c.V0 = c.V0 & 255u; // andi $v0, $v0, 0xff
                    if (c.V0 != 0u) // bnez $v0, L801f7040
                    {
                        c.V0 = 2u; // addiu $v0, $zero, 2
                    } else {
                        c.V0 = 2u; // addiu $v0, $zero, 2
                        mem.WriteU8(c.A0 + 43u, (byte)c.V0); // sb $v0, 0x2b($a0)
                    }
                }
                c.V1 = mem.ReadU8(c.A0 + 43u); // lbu $v1, 0x2b($a0)
                if (c.V1 == 0u) // beqz $v1, L801f7440
                {
                    c.V0 = 1u; // addiu $v0, $zero, 1
                    goto L_0x7440;
                }
                c.V0 = 1u; // addiu $v0, $zero, 1
                // In mode 1 the byte writes start at A0+0x10, and in mode 2 they start at A0+4.
                if (c.V1 != c.V0) // beql $v1, $v0, L801f706c
                {
                    c.A1 = c.A0 + 4u; // addiu $a1, $a0, 4
                } else {
                    c.A1 = c.A0 + 4u; // addiu $a1, $a0, 4
                    c.A1 = c.A0 + 16u; // addiu $a1, $a0, 0x10
                }
                // The nested loops store 0x50 into three bytes at A1..A1+2, then into three more
                // 24 bytes further on. That is six bytes in all: the inner count runs 2, 1, 0 and
                // the outer count runs 1, 0.
                c.A3 = 80u; // addiu $a3, $zero, 0x50
                c.A2 = 1u; // addiu $a2, $zero, 1
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = 2u; // addiu $v1, $zero, 2
                    c.V0 = c.A1 + 2u; // addiu $v0, $a1, 2
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        mem.WriteU8(c.V0, (byte)c.A3); // sb $a3, ($v0)
                        c.V1 = c.V1 - 1u; // addiu $v1, $v1, -1
                        if ((int)c.V1 < 0) // bgez $v1, L801f7000
                        {
                            break;
                        }
                        c.V0 = c.V0 - 1u; // addiu $v0, $v0, -1
                    }
                    c.V0 = c.V0 - 1u; // addiu $v0, $v0, -1
                    c.A2 = c.A2 - 1u; // addiu $a2, $a2, -1
                    if ((int)c.A2 < 0) // bgez $a2, L801f6ffc
                    {
                        break;
                    }
                    c.A1 = c.A1 + 24u; // addiu $a1, $a1, 0x18
                }
                c.A1 = c.A1 + 24u; // addiu $a1, $a1, 0x18
                // The 0x1f counter is cleared here so the divide-by-5 ramp in modes 1 and 2 starts
                // from 0.
                mem.WriteU8(c.A0 + 31u, (byte)0u); // sb $zero, 0x1f($a0)
                goto L_0x7440;
            }
            c.V0 = mem.ReadU8(c.A0 + 31u); // lbu $v0, 0x1f($a0)
            c.V0 = (uint)(c.V0 < 20u ? 1 : 0); // slti $v0, $v0, 0x14
            if (c.V0 == 0u) // beqzl $v0, L801f7084
            {
                c.V1 = 3435921408u; // lui $v1, 0xccd0
            } else {
                c.V1 = 3435921408u; // lui $v1, 0xccd0
                c.V0 = mem.ReadU8(c.A0 + 31u); // lbu $v0, 0x1f($a0)
                c.V0 = c.V0 + 1u; // addiu $v0, $v0, 1
                mem.WriteU8(c.A0 + 31u, (byte)c.V0); // sb $v0, 0x1f($a0)
            }
            c.V0 = mem.ReadU8(c.A0 + 31u); // lbu $v0, 0x1f($a0)
            // Multiplying the 0x1f counter by 0xCCCCCCCD, taking the high word and shifting right
            // 2 divides it by 5. The counter stops rising at 20, so the step is 0 for counts 1 to
            // 4, 1 for 5 to 9, and reaches at most 4. For example, 14 gives 2.
            c.V1 = c.V1 | 52429u; // ori $v1, $v1, 0xcccd
            ulong res = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)res;
            c.HI = (uint)(res >> 32);
            c.A1 = 4u; // addiu $a1, $zero, 4
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2; // srl $v1, $v0, 2
            c.V0 = mem.ReadU16(c.A0 + 8u); // lhu $v0, 8($a0)
            c.V1 = c.V1 & 255u; // andi $v1, $v1, 0xff
            // The step is added to the halfwords at 8 and 0x14. The halfwords at 0x20 and 0x2c are
            // both set to the new value of 8, not of 0x14. The 24-byte distance between 8 and
            // 0x20, and between 0x14 and 0x2c, matches the stride of the byte loop. Stores keep
            // only 16 bits, so the sums wrap modulo 65536.
            c.V0 = c.V1 + c.V0; // addu $v0, $v1, $v0
            mem.WriteU16(c.A0 + 8u, (ushort)c.V0); // sh $v0, 8($a0)
            mem.WriteU16(c.A0 + 32u, (ushort)c.V0); // sh $v0, 0x20($a0)
            c.V0 = mem.ReadU16(c.A0 + 20u); // lhu $v0, 0x14($a0)
            c.A2 = mem.ReadU16(c.A0 + 8u); // lhu $a2, 8($a0)
            c.V1 = c.V1 + c.V0; // addu $v1, $v1, $v0
            mem.WriteU16(c.A0 + 20u, (ushort)c.V1); // sh $v1, 0x14($a0)
            mem.WriteU16(c.A0 + 44u, (ushort)c.A2); // sh $a2, 0x2c($a0)
            goto L_0x7320;
            L_0x7034:
            c.V0 = mem.ReadU8(c.A0 + 31u); // lbu $v0, 0x1f($a0)
            c.V0 = (uint)(c.V0 < 20u ? 1 : 0); // slti $v0, $v0, 0x14
            if (c.V0 == 0u) // beqzl $v0, L801f70a4
            {
                c.V1 = 3435921408u; // lui $v1, 0xccd0
            } else {
                c.V1 = 3435921408u; // lui $v1, 0xccd0
                c.V0 = mem.ReadU8(c.A0 + 31u); // lbu $v0, 0x1f($a0)
                c.V0 = c.V0 + 1u; // addiu $v0, $v0, 1
                mem.WriteU8(c.A0 + 31u, (byte)c.V0); // sb $v0, 0x1f($a0)
            }
            c.V0 = mem.ReadU8(c.A0 + 31u); // lbu $v0, 0x1f($a0)
            c.V1 = c.V1 | 52429u; // ori $v1, $v1, 0xcccd
            ulong res2 = (ulong)c.V0 * (ulong)c.V1;
            c.LO = (uint)res2;
            c.HI = (uint)(res2 >> 32);
            c.A1 = 4u; // addiu $a1, $zero, 4
            c.V0 = c.HI;
            c.V1 = c.V0 >> 2; // srl $v1, $v0, 2
            c.V0 = mem.ReadU16(c.A0 + 8u); // lhu $v0, 8($a0)
            c.A2 = c.V1 & 255u; // andi $a2, $v1, 0xff
            // This mirrors the mode-1 arm but subtracts the same counter/5 step, so the halfwords
            // at 8 and 0x14 move the other way.
            c.V0 = c.V0 - c.A2; // subu $v0, $v0, $a2
            mem.WriteU16(c.A0 + 8u, (ushort)c.V0); // sh $v0, 8($a0)
            mem.WriteU16(c.A0 + 32u, (ushort)c.V0); // sh $v0, 0x20($a0)
            c.V0 = mem.ReadU16(c.A0 + 20u); // lhu $v0, 0x14($a0)
            c.V1 = mem.ReadU16(c.A0 + 8u); // lhu $v1, 8($a0)
            c.V0 = c.V0 - c.A2; // subu $v0, $v0, $a2
            mem.WriteU16(c.A0 + 20u, (ushort)c.V0); // sh $v0, 0x14($a0)
            mem.WriteU16(c.A0 + 44u, (ushort)c.V1); // sh $v1, 0x2c($a0)
            // Both mode 1 and mode 2 end with this call, with A1 = 4 and A0 still the record. A0
            // is never changed before this point, so it does not have to be saved.
            L_0x7320:
            c.RA = 2149361740u; // jal PrimDecreaseBrightness
            // Call function directly
            PrimDecreaseBrightness_lib(c, m);
            L_0x7440:
            c.RA = mem.ReadU32(c.SP + 16u); // lw $ra, 0x10($sp)
            c.SP = c.SP + 24u; // addiu $sp, $sp, 0x18
            // return;
        }
    }
}
