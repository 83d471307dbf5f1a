using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_dre {
    /// <summary>
    /// Per-frame update for the entity passed in A0, kept in S1 for the whole call. If the 2 bit of
    /// the word at 2149056512 + 1636 is set, the entity is destroyed and nothing else runs.
    /// Otherwise the halfword at offset 44 selects the step. Only steps 0 to 4 do anything; 5 or
    /// more goes straight to the epilogue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPinkBallProjectile(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // This global read comes before the stack frame is made. It touches no stack slot, so
        // placing it ahead of the register saves changes nothing.
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32(c.V0 + 1636);
        // addiu        $sp, $sp, -0x20
        c.SP = c.SP - 32u;
        // sw           $s1, 0x14($sp)
        mem.WriteU32(c.SP + 20, c.S1);
        // or           $s1, $a0, $zero
        c.S1 = c.A0;
        // sw           $ra, 0x1c($sp)
        mem.WriteU32(c.SP + 28, c.RA);
        // sw           $s2, 0x18($sp)
        mem.WriteU32(c.SP + 24, c.S2);
        // andi         $v0, $v0, 2
        c.V0 = c.V0 & 2u;
        // beq          $v0, $zero, L_80047F60
        if (c.V0 == 0ul) {
            // sw           $s0, 0x10($sp)
            mem.WriteU32(c.SP + 16, c.S0);
            // S0 is saved on both paths so the shared epilogue can always restore it from SP+16.
            goto L_80047F60;
        }
        // sw           $s0, 0x10($sp)
        mem.WriteU32(c.SP + 16, c.S0);
        // jal          0x8004821C
        c.RA = 2149139012u;
        // A0 still holds the entity pointer the method was called with, so this destroys the
        // current entity.
        DestroyEntity_dre(c, m);
        goto L_8004807C;
        // lhu          $v1, 0x2c($s1)
        L_80047F60:
        c.V1 = mem.ReadU16(c.S1 + 44);
        // addiu        $v0, $zero, 5
        c.V0 = 5u;
        // sltu         $v0, $v1, $v0
        c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
        // beq          $v0, $zero, L_8004807C
        if (c.V0 == 0ul) {
            // sll          $v0, $v1, 2
            c.V0 = c.V1 << 2;
            goto L_8004807C;
        } else {
            // sll          $v0, $v1, 2
            c.V0 = c.V1 << 2;
            // lui          $at, 0x8019
            c.At = 2149122048u;
            // addu         $at, $at, $v0
            c.At = c.At + c.V0;
            // lw           $v0, 0x1808($at)
            c.V0 = mem.ReadU32((uint)((int)c.At + 6152));
            // jr           $v0
            var jmp = c.V0;
            // The table word at 2149122048 + 6152 + step * 4 is matched against the known targets;
            // step 3, for example, reads offset 6164. A value outside this list is passed to
            // Dispatcher.Call and the method returns from there.
            if (jmp == 2149139064u) { goto L_80047F90; }
            if (jmp == 2149139104u) { goto L_80047FE0; }
            if (jmp == 2149139240u) { goto L_80048070; }
            if (jmp == 2149139340u) { goto L_80048038; }
            if (jmp == 2149139524u) { goto L_80048100; }
            Dispatcher.Call(c, m, c.V0);
            return;
        }
        // lui          $a0, 0x8018
        L_80047F90:
        c.A0 = 2149056512u;
        // addiu        $a0, $a0, 0x500
        c.A0 = c.A0 + 1280;
        // jal          0x8004816C
        c.RA = 2149139080u;
        // Setup path. After InitializeEntity with the data at 2149056512 + 1280, it sets byte 24
        // to 48 and byte 25 to 3 and zeroes halfwords 26 and 28. It then falls through, so the
        // growth code also runs on this same frame.
        InitializeEntity_dre(c, m);
        // addiu        $v0, $zero, 0x30
        c.V0 = 48u;
        // sb           $v0, 0x18($s1)
        mem.WriteU8(c.S1 + 24, (byte)c.V0);
        // addiu        $v0, $zero, 3
        c.V0 = 3u;
        // sb           $v0, 0x19($s1)
        mem.WriteU8(c.S1 + 25, (byte)c.V0);
        // sh           $zero, 0x1c($s1)
        mem.WriteU16(c.S1 + 28, 0);
        // sh           $zero, 0x1a($s1)
        mem.WriteU16(c.S1 + 26, 0);
        // lhu          $v0, 0x1c($s1)
        L_80047FE0:
        c.V0 = mem.ReadU16(c.S1 + 28);
        // addiu        $v0, $v0, 4
        c.V0 = c.V0 + 4;
        // sll          $v0, $v0, 0x10
        c.V1 = c.V0;
        // V1 keeps the unextended sum for the two stores at 28 and 26; only the limit test uses
        // the sign-extended 16-bit value. Growth is 4 per frame from 0: after 64 frames the value
        // is 256, still under 257. On the 65th frame it is 260 and byte 25 is cleared. Past 32767
        // the value reads as negative and passes the test again.
        c.V0 = c.V0 << 16;
        // sra          $v0, $v0, 0x10
        // flags: sext declared(u, v)
        c.V0 = (uint)((int)c.V0 >> 16);
        // slti         $v0, $v0, 0x101
        c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
        // sh           $v1, 0x1c($s1)
        mem.WriteU16(c.S1 + 28, (ushort)(c.V1));
        // bne          $v0, $zero, L_80047FFC
        if (c.V0 != 0ul) {
            // sh           $v1, 0x1a($s1)
            mem.WriteU16(c.S1 + 26, (ushort)(c.V1));
        } else {
            // sh           $v1, 0x1a($s1)
            mem.WriteU16(c.S1 + 26, (ushort)(c.V1));
            // sb           $zero, 0x19($s1)
            mem.WriteU8(c.S1 + 25, 0);
        }
        // lui          $a0, 0x8018
        c.A0 = 2149056512u;
        // addiu        $a0, $a0, 0x794
        c.A0 = c.A0 + 1940;
        // or           $a1, $s1, $zero
        c.A1 = c.S1;
        // jal          0x80048254
        c.RA = 2149139164u;
        // AnimateEntity gets the data at 2149056512 + 1940 in A0 and this entity in A1; the homing
        // and final steps pass the same pair.
        AnimateEntity_dre(c, m);
        // lw           $v1, 0x9c($s1)
        c.V1 = mem.ReadU32(c.S1 + 156);
        // lbu          $v0, 0x85($v1)
        c.V0 = mem.ReadU8(c.V1 + 133);
        // V1 holds the pointer read from offset 156, and the offset-52 test below reuses it. So
        // both the byte at 133 and the 0x100 bit come from that pointed-to object, not from this
        // entity. A nonzero byte clears byte 25 and advances the step by one.
        if (c.V0 != 0ul) {
            // lhu          $v0, 0x2c($s1)
            c.V0 = mem.ReadU16(c.S1 + 44);
            // sb           $zero, 0x19($s1)
            mem.WriteU8(c.S1 + 25, 0);
            // addiu        $v0, $v0, 1
            c.V0 = c.V0 + 1;
            // sh           $v0, 0x2c($s1)
            mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        }
        // lw           $v0, 0x34($v1)
        c.V0 = mem.ReadU32(c.V1 + 52);
        // andi         $v0, $v0, 0x100
        c.V0 = c.V0 & 256u;
        // beq          $v0, $zero, L_8004807C
        if (c.V0 == 0ul) {
            goto L_8004807C;
        }
        // or           $a0, $s1, $zero
        c.A0 = c.S1;
        // jal          0x8004821C
        c.RA = 2149139232u;
        DestroyEntity_dre(c, m);
        goto L_8004807C;
        // lhu          $s0, 0x30($s1)
        L_80048070:
        c.S0 = mem.ReadU16(c.S1 + 48);
        // sll          $s0, $s0, 0xa
        c.S0 = c.S0 << 10;
        // addiu        $s0, $s0, 0x200
        c.S0 = c.S0 + 512;
        // sll          $s2, $s0, 0x10
        c.S2 = c.S0;
        // Launch heading = (halfword 48 << 10) + 512, so 0 gives 512, 1 gives 1536 and 2 gives
        // 2560. S2 keeps the unextended value for the store at offset 162. S0 is the sign-extended
        // 16-bit angle passed to rcos and rsin.
        c.S0 = c.S0 << 16;
        // sra          $s0, $s0, 0x10
        // flags: sext declared(i, t)
        c.S0 = (uint)((int)c.S0 >> 16);
        // or           $a0, $s0, $zero
        c.A0 = c.S0;
        // jal          0x80041C44; rcos
        c.RA = 2149139276u;
        // Each rcos/rsin result is scaled by 56 using ((v << 3) - v) << 3. A result of 4096 gives
        // 229376, stored as the word at offset 8 here and at offset 12 after rsin.
        SoTN_main.rcos(c, m);
        // sll          $v1, $v0, 3
        c.A0 = c.S0;
        // A0 is reloaded from S0 because rcos may change it and rsin needs the same angle.
        c.V1 = c.V0 << 3;
        // subu         $v1, $v1, $v0
        c.V1 = c.V1 - c.V0;
        // sll          $v1, $v1, 3
        c.V1 = c.V1 << 3;
        // sw           $v1, 8($s1)
        mem.WriteU32(c.S1 + 8, c.V1);
        // jal          0x80041C00; rsin
        c.RA = 2149139300u;
        // After the offset-12 store, the heading goes to offset 162 and the countdown at 128 is
        // set to 128. The step then advances and control falls into the homing code on the same
        // frame.
        SoTN_main.rsin(c, m);
        // sll          $v1, $v0, 3
        c.V1 = c.V0 << 3;
        // subu         $v1, $v1, $v0
        c.V1 = c.V1 - c.V0;
        // lhu          $v0, 0x2c($s1)
        c.V0 = mem.ReadU16(c.S1 + 44);
        // sll          $v1, $v1, 3
        c.V1 = c.V1 << 3;
        // sw           $v1, 0xc($s1)
        mem.WriteU32(c.S1 + 12, c.V1);
        // addiu        $v1, $zero, 0x80
        c.V1 = 128u;
        // sh           $s2, 0xa2($s1)
        mem.WriteU16(c.S1 + 162, (ushort)(c.S2));
        // sh           $v1, 0x80($s1)
        mem.WriteU16(c.S1 + 128, (ushort)(c.V1));
        // addiu        $v0, $v0, 1
        c.V0 = c.V0 + 1;
        // sh           $v0, 0x2c($s1)
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        // lui          $a0, 0x8018
        L_80048038:
        c.A0 = 2149056512u;
        // addiu        $a0, $a0, 0x794
        c.A0 = c.A0 + 1940;
        // or           $a1, $s1, $zero
        c.A1 = c.S1;
        // jal          0x80048254
        c.RA = 2149139356u;
        AnimateEntity_dre(c, m);
        // jal          0x80048700
        c.RA = 2149139364u;
        MoveEntity_dre(c, m);
        // lui          $a1, 0x8007
        c.A1 = 2147942400u;
        // addiu        $a1, $a1, 0x33d8
        c.A1 = c.A1 + 13272;
        // jal          0x80047A60
        c.A0 = c.S1;
        // A0 is this entity and A1 is the fixed address 2147942400 + 13272. The returned angle is
        // sign-extended from 16 bits before use.
        c.RA = 2149139380u;
        GetAngleBetweenEntities_dre(c, m);
        // addiu        $a0, $zero, 0x10
        c.A0 = 16u;
        // sll          $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // lhu          $a1, 0xa2($s1)
        c.A1 = (uint)(short)mem.ReadU16(c.S1 + 162);
        // srl          $a2, $v0, 0x10
        // flags: sext declared(t)
        c.A2 = (uint)((int)c.V0 >> 16);
        // jal          0x8004713C
        c.RA = 2149139400u;
        // Arguments are A0 = 16, A1 = the current heading from offset 162 (sign-extended) and A2 =
        // the angle just returned. The result becomes the new heading, is stored at 162 on every
        // path, and is turned into the same 56-scaled velocity as at launch.
        GetNormalizedAngle_dre(c, m);
        // or           $s0, $v0, $zero
        c.S0 = c.V0;
        // or           $s2, $s0, $zero
        c.S2 = c.S0;
        // sll          $s0, $s0, 0x10
        c.S0 = c.S0 << 16;
        // sra          $s0, $s0, 0x10
        // flags: sext declared(i, t)
        c.S0 = (uint)((int)c.S0 >> 16);
        // or           $a0, $s0, $zero
        c.A0 = c.S0;
        // jal          0x80041C44; rcos
        c.RA = 2149139424u;
        // A0 is reloaded again so rsin sees the new heading.
        SoTN_main.rcos(c, m);
        // or           $a0, $s0, $zero
        c.A0 = c.S0;
        // sll          $v1, $v0, 3
        c.V1 = c.V0 << 3;
        // subu         $v1, $v1, $v0
        c.V1 = c.V1 - c.V0;
        // sll          $v1, $v1, 3
        c.V1 = c.V1 << 3;
        // sw           $v1, 8($s1)
        mem.WriteU32(c.S1 + 8, c.V1);
        // jal          0x80041C00; rsin
        c.RA = 2149139448u;
        SoTN_main.rsin(c, m);
        // sll          $v1, $v0, 3
        c.V1 = c.V0 << 3;
        // subu         $v1, $v1, $v0
        c.V1 = c.V1 - c.V0;
        // lbu          $v0, 0x48($s1)
        c.V0 = mem.ReadU8(c.S1 + 72);
        // sll          $v1, $v1, 3
        c.V1 = c.V1 << 3;
        // sw           $v1, 0xc($s1)
        mem.WriteU32(c.S1 + 12, c.V1);
        // andi         $v0, $v0, 0x80
        c.V0 = c.V0 & 128u;
        // beq          $v0, $zero, L_800480D4
        if (c.V0 == 0ul) {
            // sh           $s2, 0xa2($s1)
            mem.WriteU16(c.S1 + 162, (ushort)(c.S2));
            goto L_800480D4;
        }
        // sh           $s2, 0xa2($s1)
        mem.WriteU16(c.S1 + 162, (ushort)(c.S2));
        // addiu        $v0, $zero, 4
        c.V0 = 4u;
        // sh           $v0, 0x2c($s1)
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        // lhu          $v0, 0x80($s1)
        L_800480D4:
        c.V0 = mem.ReadU16(c.S1 + 128);
        // addiu        $v0, $v0, -1
        c.V0 = c.V0 - 1;
        // sh           $v0, 0x80($s1)
        mem.WriteU16(c.S1 + 128, (ushort)(c.V0));
        // sll          $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // bne          $v0, $zero, L_8004807C
        if (c.V0 != 0ul) {
            // addiu        $v0, $zero, 4
            c.V0 = 4u;
            // The halfword at 128 drops by 1 per homing frame, and only its low 16 bits are
            // tested. Starting from 128, the 128th homing frame reaches 0 and sets step 4. Bit
            // 0x80 of byte 72 can set step 4 sooner.
            goto L_8004807C;
        }
        // addiu        $v0, $zero, 4
        c.V0 = 4u;
        // sh           $v0, 0x2c($s1)
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto L_8004807C;
        // lui          $a0, 0x8018
        L_80048100:
        c.A0 = 2149056512u;
        // addiu        $a0, $a0, 0x794
        c.A0 = c.A0 + 1940;
        // or           $a1, $s1, $zero
        c.A1 = c.S1;
        // lw           $v0, 0x34($a1)
        c.V0 = mem.ReadU32(c.A1 + 52);
        // lui          $v1, 0x8000
        c.V1 = 2147483648u;
        // or           $v0, $v0, $v1
        c.V0 = c.V0 | c.V1;
        // sw           $v0, 0x34($a1)
        mem.WriteU32(c.A1 + 52, c.V0);
        // jal          0x80048254
        c.RA = 2149139556u;
        // Final step. It sets bit 31 of the word at offset 52 every frame, then animates and
        // moves. Nothing in this method moves the step away from 4, so the entity stays here until
        // the global destroy bit or other code removes it.
        AnimateEntity_dre(c, m);
        // jal          0x80048700
        c.RA = 2149139564u;
        MoveEntity_dre(c, m);
        // Shared epilogue restoring S0 to S2, RA and SP; every path reaches it except the
        // Dispatcher.Call fallback.
        L_8004807C:
        // lw           $ra, 0x1c($sp)
        c.RA = mem.ReadU32(c.SP + 28);
        // lw           $s2, 0x18($sp)
        c.S2 = mem.ReadU32(c.SP + 24);
        // lw           $s1, 0x14($sp)
        c.S1 = mem.ReadU32(c.SP + 20);
        // lw           $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 16);
        // jr           $ra
        // addiu        $sp, $sp, 0x20
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Per-frame update, with the same global-bit destroy test as the projectile. Step 0 sets up
    /// and creates a second entity, 1 waits for the animation byte, 2 extends, 3 retracts and
    /// destroys, and any other value only repositions. Every path that does not destroy the entity
    /// ends in the reposition code.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySuccubusWingSpike(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.V0 = 2149056512u;
        c.V0 = mem.ReadU32(c.V0 + 1636);
        // addiu        $sp, $sp, -0x20
        c.SP = c.SP - 32u;
        // sw           $s1, 0x14($sp)
        mem.WriteU32(c.SP + 20, c.S1);
        // or           $s1, $a0, $zero
        c.S1 = c.A0;
        // sw           $ra, 0x1c($sp)
        mem.WriteU32(c.SP + 28, c.RA);
        // sw           $s2, 0x18($sp)
        mem.WriteU32(c.SP + 24, c.S2);
        // andi         $v0, $v0, 2
        c.V0 = c.V0 & 2u;
        // beq          $v0, $zero, L_800481E0
        if (c.V0 == 0ul) {
            // sw           $s0, 0x10($sp)
            mem.WriteU32(c.SP + 16, c.S0);
            goto L_800481E0;
        }
        // sw           $s0, 0x10($sp)
        mem.WriteU32(c.SP + 16, c.S0);
        // jal          0x8004821C
        c.RA = 2149139640u;
        DestroyEntity_dre(c, m);
        goto L_80048358;
        // lhu          $v1, 0x2c($s1)
        L_800481E0:
        c.V1 = mem.ReadU16(c.S1 + 44);
        // addiu        $v0, $zero, 1
        c.V0 = 1u;
        // beq          $v1, $v0, L_800482C4
        if (c.V1 == c.V0) {
            // slti         $v0, $v1, 2
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            // V1 is an unsigned halfword, so a value below 2 that is not 1 can only be 0, and 0
            // falls through to setup.
            goto L_800482C4;
        }
        // slti         $v0, $v1, 2
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        // bne          $v0, $zero, L_80048220
        if (c.V0 != 0ul) {
            // bne          $v1, $zero, L_800482FC
            if (c.V1 != 0ul) {
                goto L_800482FC;
            }
        } else {
            // addiu        $v0, $zero, 2
            c.V0 = 2u;
            // beq          $v1, $v0, L_800482D0
            if (c.V1 == c.V0) {
                // addiu        $v0, $zero, 3
                c.V0 = 3u;
                goto L_800482D0;
            }
            // addiu        $v0, $zero, 3
            c.V0 = 3u;
            // bne          $v1, $v0, L_800482FC
            if (c.V1 != c.V0) {
                // Steps 4 and above skip directly to the reposition code.
                goto L_800482FC;
            }
            // j            L_8004825C
            goto L_8004825C;
        }
        // lui          $a0, 0x8018
        c.A0 = 2149056512u;
        // addiu        $a0, $a0, 0x4e8
        c.A0 = c.A0 + 1256;
        // jal          0x8004816C
        c.RA = 2149139732u;
        // Setup. Byte 25 is written as 4, then read back and ORed with 1, so it ends as 5. The
        // halfword at 30 comes from a halfword table at 2149056512 + 2032 indexed by halfword 48;
        // index 3 reads offset 2038. Halfword 26 starts at 256.
        InitializeEntity_dre(c, m);
        // addiu        $a0, $zero, 0x1f
        c.A0 = 31u;
        // addiu        $v0, $zero, 4
        c.V0 = 4u;
        // lhu          $v1, 0x30($s1)
        c.V1 = mem.ReadU16(c.S1 + 48);
        // or           $a1, $s1, $zero
        c.A1 = c.S1;
        // sb           $v0, 0x19($s1)
        mem.WriteU8(c.S1 + 25, (byte)(c.V0));
        // lbu          $v0, 0x19($s1)
        c.V0 = mem.ReadU8(c.S1 + 25);
        // addiu        $a2, $s1, 0xbc
        c.A2 = c.S1 + 188;
        // sh           $zero, 0x56($s1)
        mem.WriteU16(c.S1 + 86, 0);
        // sll          $v1, $v1, 1
        c.V1 = c.V1 << 1;
        // lui          $at, 0x8018
        c.At = 2149056512u;
        // addu         $at, $at, $v1
        c.At = c.At + c.V1;
        // lhu          $s0, 0x7f0($at)
        c.S0 = mem.ReadU16((uint)((int)c.At + 2032));
        // ori          $v0, $v0, 1
        c.V0 = c.V0 | 1u;
        // sb           $v0, 0x19($s1)
        mem.WriteU8(c.S1 + 25, (byte)(c.V0));
        // addiu        $v0, $zero, 0x100
        c.V0 = 256u;
        // sh           $v0, 0x1a($s1)
        mem.WriteU16(c.S1 + 26, (ushort)(c.V0));
        // sh           $s0, 0x1e($s1)
        mem.WriteU16(c.S1 + 30, (ushort)(c.S0));
        // jal          0x800484F4
        c.RA = 2149139804u;
        // CreateEntityFromEntity gets A0 = 31, A1 = this entity and A2 = this entity + 188. The
        // writes after it to offsets 208, 236 and 218 are offsets 20, 48 and 30 of that second
        // slot. They copy this entity's halfwords 20, 48 and 30 into it.
        CreateEntityFromEntity_dre(c, m);
        // lhu          $v0, 0x14($s1)
        c.V0 = mem.ReadU16(c.S1 + 20);
        // lhu          $v1, 0x30($s1)
        c.V1 = mem.ReadU16(c.S1 + 48);
        // lhu          $a0, 0x1e($s1)
        c.A0 = mem.ReadU16(c.S1 + 30);
        // sh           $v0, 0xd0($s1)
        mem.WriteU16(c.S1 + 208, (ushort)(c.V0));
        // sh           $v1, 0xec($s1)
        mem.WriteU16(c.S1 + 236, (ushort)(c.V1));
        // sh           $a0, 0xda($s1)
        mem.WriteU16(c.S1 + 218, (ushort)(c.A0));
        // lw           $v0, 0x9c($s1)
        L_800482C4:
        c.V0 = mem.ReadU32(c.S1 + 156);
        // lbu          $v0, 0x85($v0)
        c.V0 = mem.ReadU8(c.V0 + 133);
        // bne          $v0, $zero, L_800482F0
        if (c.V0 != 0ul) {
            // A nonzero animation byte advances the step, then the entity repositions.
            goto L_800482F0;
        }
        goto L_800482FC;
        // lhu          $v0, 0x1a($s1)
        L_800482D0:
        c.V0 = mem.ReadU16(c.S1 + 26);
        // addiu        $v1, $zero, 0x55
        c.V1 = 85u;
        // sh           $v1, 0x56($s1)
        mem.WriteU16(c.S1 + 86, (ushort)(c.V1));
        // addiu        $v0, $v0, 0x40
        c.V0 = c.V0 + 64;
        // sh           $v0, 0x1a($s1)
        mem.WriteU16(c.S1 + 26, (ushort)(c.V0));
        // sll          $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // sra          $v0, $v0, 0x10
        // flags: sext declared(i, t)
        c.V0 = (uint)((int)c.V0 >> 16);
        // slti         $v0, $v0, 0x601
        c.V0 = (uint)((int)c.V0 < 1537 ? 1 : 0);
        // bne          $v0, $zero, L_800482F0
        if (c.V0 != 0ul) {
            // addiu        $v0, $zero, 0x600
            c.V0 = 1536u;
        } else {
            // addiu        $v0, $zero, 0x600
            c.V0 = 1536u;
            // sh           $v0, 0x1a($s1)
            mem.WriteU16(c.S1 + 26, (ushort)(c.V0));
        }
        // lw           $v0, 0x9c($s1)
        c.V0 = mem.ReadU32(c.S1 + 156);
        // lbu          $v0, 0x85($v0)
        c.V0 = mem.ReadU8(c.V0 + 133);
        // bne          $v0, $zero, L_800482FC
        if (c.V0 != 0ul) {
            goto L_800482FC;
        }
        // lhu          $v0, 0x2c($s1)
        L_800482F0:
        c.V0 = mem.ReadU16(c.S1 + 44);
        // addiu        $v0, $v0, 1
        c.V0 = c.V0 + 1;
        // sh           $v0, 0x2c($s1)
        mem.WriteU16(c.S1 + 44, (ushort)(c.V0));
        goto L_800482FC;
        // lhu          $v0, 0x1a($s1)
        L_8004825C:
        c.V0 = mem.ReadU16(c.S1 + 26);
        // addiu        $v0, $v0, -0x40
        c.V0 = c.V0 - 64;
        // sh           $v0, 0x1a($s1)
        mem.WriteU16(c.S1 + 26, (ushort)(c.V0));
        // sll          $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // sra          $v0, $v0, 0x10
        // flags: sext declared(i, t)
        c.V0 = (uint)((int)c.V0 >> 16);
        // slti         $v0, $v0, 0x100
        c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
        // beq          $v0, $zero, L_800482FC
        if (c.V0 != 0ul) {
            // or           $a0, $s1, $zero
            c.A0 = c.S1;
            // jal          0x8004821C
            c.RA = 2149139992u;
            // Retract: halfword 26 drops 64 per frame, and the entity is destroyed once the
            // sign-extended result is below 256. From 1536 it takes 20 frames to reach 256 and a
            // 21st to reach 192 and destroy. Extending mirrors this: +64 per frame, clamped at
            // 1536, with halfword 86 set to 85 each frame.
            DestroyEntity_dre(c, m);
            goto L_80048358;
        }
        // Reposition distance = (halfword 26 * 11) >> 6, built as ((v * 3) << 2) - v; 1536 gives
        // 16896 >> 6 = 264, and 256 gives 44. When halfword 20 is 0, the angle from offset 30 is
        // mirrored to 2048 - angle. The slot at +188 then gets this entity's halfwords 2 and 6,
        // written to 190 and 194, plus the rotated offset.
        L_800482FC:
        // lhu          $v1, 0x1a($s1)
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 26);
        // lhu          $s0, 0x1e($s1)
        c.S0 = mem.ReadU16(c.S1 + 30);
        // sll          $v0, $v1, 1
        c.V1 = c.V0 << 1;
        // addu         $v0, $v0, $v1
        c.V1 = c.V1 + c.V0;
        // sll          $v0, $v0, 2
        c.V1 = c.V1 << 2;
        // subu         $v1, $v0, $v1
        c.V1 = c.V1 - c.V0;
        // lhu          $v0, 0x14($s1)
        c.V0 = mem.ReadU16(c.S1 + 20);
        // bne          $v0, $zero, L_8004834C
        if (c.V0 != 0ul) {
            // sra          $s2, $v1, 6
            c.S2 = (uint)((int)c.V1 >> 6);
        } else {
            // sra          $s2, $v1, 6
            c.S2 = (uint)((int)c.V1 >> 6);
            // addiu        $v0, $zero, 0x800
            c.V0 = 2048u;
            // subu         $s0, $v0, $s0
            c.S0 = c.V0 - c.S0;
        }
        // sll          $s0, $s0, 0x10
        c.S0 = c.S0 << 16;
        // sra          $s0, $s0, 0x10
        // flags: sext declared(i, t)
        c.S0 = (uint)((int)c.S0 >> 16);
        // lhu          $v0, 2($s1)
        c.V0 = mem.ReadU16(c.S1 + 2);
        // lhu          $v1, 6($s1)
        c.V1 = mem.ReadU16(c.S1 + 6);
        // or           $a0, $s0, $zero
        c.A0 = c.S0;
        // sh           $v0, 0xbe($s1)
        mem.WriteU16(c.S1 + 190, (ushort)(c.V0));
        // sh           $v1, 0xc2($s1)
        mem.WriteU16(c.S1 + 194, (ushort)(c.V1));
        // jal          0x80041C44; rcos
        c.RA = 2149140080u;
        SoTN_main.rcos(c, m);
        // mult         $s2, $v0
        long p1 = (long)(int)c.S2 * (int)c.V0;
        // Only LO is used below; HI is filled the way the mult instruction leaves it. The product
        // is shifted right by 12, so an rcos result of 4096 adds the full distance to 190. The
        // rsin term is subtracted from 194.
        c.LO = (uint)p1;
        c.HI = (uint)(p1 >> 32);
        // or           $a0, $s0, $zero
        c.A0 = c.S0;
        // lhu          $v1, 0xbe($s1)
        c.V1 = mem.ReadU16(c.S1 + 190);
        // mflo         $v0
        c.V0 = c.LO;
        // sra          $v0, $v0, 0xc
        c.V0 = (uint)((int)c.V0 >> 12);
        // addu         $v1, $v1, $v0
        c.V1 = c.V1 + c.V0;
        // sh           $v1, 0xbe($s1)
        mem.WriteU16(c.S1 + 190, (ushort)(c.V1));
        // jal          0x80041C00; rsin
        c.RA = 2149140112u;
        // A0 is reloaded from S0 because rcos may change it.
        SoTN_main.rsin(c, m);
        // mult         $s2, $v0
        long p2 = (long)(int)c.S2 * (int)c.V0;
        c.LO = (uint)p2;
        c.HI = (uint)(p2 >> 32);
        // lhu          $v1, 0xc2($s1)
        c.V1 = mem.ReadU16(c.S1 + 194);
        // mflo         $v0
        c.V0 = c.LO;
        // sra          $v0, $v0, 0xc
        c.V0 = (uint)((int)c.V0 >> 12);
        // subu         $v1, $v1, $v0
        c.V1 = c.V1 - c.V0;
        // sh           $v1, 0xc2($s1)
        mem.WriteU16(c.S1 + 194, (ushort)(c.V1));
        L_80048358:
        // lw           $ra, 0x1c($sp)
        c.RA = mem.ReadU32(c.SP + 28);
        // lw           $s2, 0x18($sp)
        c.S2 = mem.ReadU32(c.SP + 24);
        // lw           $s1, 0x14($sp)
        c.S1 = mem.ReadU32(c.SP + 20);
        // lw           $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 16);
        // jr           $ra
        // addiu        $sp, $sp, 0x20
        c.SP = c.SP + 32;
        return;
    }

    /// <summary>
    /// Per-frame update for the entity in A0, kept in S0. The halfwords read at -102 and -150 from
    /// this entity are offsets 86 and 38 of the entity 188 bytes before it. That is the layout
    /// EntitySuccubusWingSpike sets up when it passes its own address + 188 to
    /// CreateEntityFromEntity and writes its own offset 86. Step 0 does setup and then runs the
    /// step 1 checks; step 1 runs only the checks; any other step returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySuccubusWingSpikeTip(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // addiu        $sp, $sp, -0x18
        c.SP = c.SP - 24u;
        // sw           $s0, 0x10($sp)
        mem.WriteU32(c.SP + 16, c.S0);
        // or           $s0, $a0, $zero
        c.S0 = c.A0;
        // sw           $ra, 0x14($sp)
        mem.WriteU32(c.SP + 20, c.RA);
        // lhu          $v1, 0x2c($s0)
        c.V1 = mem.ReadU16(c.S0 + 44);
        // beq          $v1, $zero, L_80048374
        if (c.V1 == 0ul) {
            // addiu        $v0, $zero, 1
            c.V0 = 1u;
            goto L_80048374;
        }
        // addiu        $v0, $zero, 1
        c.V0 = 1u;
        // bne          $v1, $v0, L_800483A8
        if (c.V1 != c.V0) {
            goto L_800483A8;
        }
        // j            L_800483A4
        goto L_800483A4;
        // lui          $a0, 0x8018
        L_80048374:
        c.A0 = 2149056512u;
        // addiu        $a0, $a0, 0x50c
        c.A0 = c.A0 + 1292;
        // jal          0x8004816C
        c.RA = 2149140228u;
        // Setup with the data at 2149056512 + 1292: halfwords 86 and 60 cleared, byte 25 set to 4.
        InitializeEntity_dre(c, m);
        // addiu        $v0, $zero, 4
        c.V0 = 4u;
        // sh           $zero, 0x56($s0)
        mem.WriteU16(c.S0 + 86, 0);
        // sb           $v0, 0x19($s0)
        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
        // sh           $zero, 0x3c($s0)
        mem.WriteU16(c.S0 + 60, 0);
        // lh           $v0, -0x66($s0)
        L_800483A4:
        c.V0 = (uint)(short)mem.ReadU16(c.S0 - 102);
        // beq          $v0, $zero, L_800483C4
        if (c.V0 == 0ul) {
            // addiu        $v0, $zero, 1
            c.V0 = 1u;
        } else {
            // addiu        $v0, $zero, 1
            c.V0 = 1u;
            // sh           $v0, 0x3c($s0)
            mem.WriteU16(c.S0 + 60, (ushort)(c.V0));
            // addiu        $v0, $zero, 0x56
            c.V0 = 86u;
            // sh           $v0, 0x56($s0)
            mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
        }
        // lbu          $v0, 0x48($s0)
        L_800483C4:
        c.V0 = mem.ReadU8(c.S0 + 72);
        // beq          $v0, $zero, L_800483E0
        if (c.V0 == 0ul) {
            // addiu        $v0, $zero, 1
            c.V0 = 1u;
        } else {
            // addiu        $v0, $zero, 1
            c.V0 = 1u;
            // lui          $at, 0x8018
            c.At = 2149056512u;
            // sw           $v0, 0x668($at)
            mem.WriteU32(c.At + 1640, c.V0);
        }
        // lhu          $v1, -0x96($s0)
        c.V1 = mem.ReadU16(c.S0 - 150);
        // addiu        $v0, $zero, 0x1e
        c.V0 = 30u;
        // beq          $v1, $v0, L_800483F4
        if (c.V1 != c.V0) {
            // or           $a0, $s0, $zero
            c.A0 = c.S0;
            // jal          0x8004821C
            c.RA = 2149140320u;
            // Runs on every step 0 and 1 frame after the other checks. The entity is destroyed
            // whenever the halfword at -150 is anything but 30. Before that, a nonzero halfword at
            // -102 sets this entity's halfword 60 to 1 and 86 to 86, and a nonzero byte 72 sets
            // the word at 2149056512 + 1640 to 1, so those writes still happen on the destroying
            // frame.
            DestroyEntity_dre(c, m);
        }
        L_800483A8:
        // lw           $ra, 0x14($sp)
        c.RA = mem.ReadU32(c.SP + 20);
        // lw           $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 16);
        // jr           $ra
        // addiu        $sp, $sp, 0x18
        c.SP = c.SP + 24;
        return;
    }

    // un_F094
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_dre(CpuContext c, IMemory m) {
        // A registered pre-hook that returns false replaces this function; otherwise the
        // translated body runs.
        if (!PreHook.Run(Translation.ScriptFunctions_dre.CutsceneUnk1_dre, c, m)) {
            return;
        }
        CutsceneUnk1_dre_Impl(c, m);
    }

    // un_F094
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk1_dre_Impl(CpuContext c, IMemory m) {
        // Leaf function with no stack frame. It sets halfwords 16098 and 16100 at 2149187584 to 2
        // and clears 16102, 16106 and byte 16110. Byte 16111 becomes 8, and halfword 16094 =
        // halfword 16096 + 20, so 100 gives 120, wrapping in 16 bits.
        var mem = (PSMemory)m;
        // addiu        $v0, $zero, 2
        c.V0 = 2u;
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sh           $v0, 0x3ee4($at)
        mem.WriteU16((uint)((int)c.At + 16100), (ushort)(c.V0));
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sh           $v0, 0x3ee2($at)
        mem.WriteU16((uint)((int)c.At + 16098), (ushort)(c.V0));
        // lui          $v0, 0x801a
        c.V0 = 2149187584u;
        // lhu          $v0, 0x3ee0($v0)
        c.V0 = mem.ReadU16((uint)((int)c.V0 + 16096));
        // addiu        $v1, $zero, 8
        c.V1 = 8u;
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sh           $zero, 0x3ee6($at)
        mem.WriteU16((uint)((int)c.At + 16102), 0);
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sh           $zero, 0x3eea($at)
        mem.WriteU16((uint)((int)c.At + 16106), 0);
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sb           $zero, 0x3eee($at)
        mem.WriteU8((uint)((int)c.At + 16110), 0);
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sb           $v1, 0x3eef($at)
        mem.WriteU8((uint)((int)c.At + 16111), (byte)(c.V1));
        // addiu        $v0, $v0, 0x14
        c.V0 = c.V0 + 20;
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sh           $v0, 0x3ede($at)
        mem.WriteU16((uint)((int)c.At + 16094), (ushort)(c.V0));
    }

    // SetCutsceneScript
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_dre(CpuContext c, IMemory m) {
        // Same pre-hook pattern as CutsceneUnk1_dre.
        if (!PreHook.Run(Translation.ScriptFunctions_dre.SetCutsceneScript_dre, c, m)) {
            return;
        }
        SetCutsceneScript_dre_Impl(c, m);
    }

    // SetCutsceneScript
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetCutsceneScript_dre_Impl(CpuContext c, IMemory m) {
        // Takes a script pointer in A0 and returns 1 in V0 on success, or 0 when the called
        // function returns -1. On success it follows the next pointer at word 0 of each node for
        // five steps from the indexed entry. It stores the six node addresses at 2149187584 +
        // 16112 to 16132, sets halfword 50 of each to 8, then fills two further nodes with fixed
        // values.
        var mem = (PSMemory)m;
        // addiu        $sp, $sp, -0x20
        c.SP = c.SP - 32u;
        // sw           $s1, 0x14($sp)
        mem.WriteU32(c.SP + 20, c.S1);
        // or           $s1, $a0, $zero
        c.S1 = c.A0;
        // addiu        $a0, $zero, 6
        c.A0 = 6u;
        // lui          $v0, 0x8004
        c.V0 = 2147745792u;
        // lw           $v0, -0x3848($v0)
        c.V0 = mem.ReadU32((uint)((int)c.V0 + -14408));
        // addiu        $a1, $zero, 7
        c.A1 = 7u;
        // sw           $ra, 0x18($sp)
        mem.WriteU32(c.SP + 24, c.RA);
        // sw           $s0, 0x10($sp)
        mem.WriteU32(c.SP + 16, c.S0);
        // jalr         $v0
        c.RA = 2149140464u;
        // Calls the function whose address is stored at 2147745792 - 14408, with A0 = 6 and A1 =
        // 7. The result is sign-extended from 16 bits before the -1 test, so a low half of 65535
        // also counts as -1.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // lui          $s0, 0x801a
        c.S0 = 2149187584u;
        // addiu        $s0, $s0, 0x3f10
        c.S0 = c.S0 + 16144;
        // sll          $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // sra          $v0, $v0, 0x10
        // flags: sext declared(u, v)
        c.V0 = (uint)((int)c.V0 >> 16);
        // addiu        $v1, $zero, -1
        c.V1 = 4294967295u;
        // bne          $v0, $v1, L_80048488
        if (c.V0 != c.V1) {
            // sw           $v0, 0($s0)
            mem.WriteU32(c.S0, c.V0);
        } else {
            // sw           $v0, 0($s0)
            mem.WriteU32(c.S0, c.V0);
            // sw           $zero, 0($s0)
            mem.WriteU32(c.S0, 0);
            // or           $v0, $zero, $zero
            c.V0 = 0u;
            // On -1, the word at 2149187584 + 16144 is written with -1 and then 0, so it ends as
            // 0. Nothing else is set and 0 is returned.
            goto L_800484B0;
        }
        // lui          $at, 0x801a
        L_80048488:
        c.At = 2149187584u;
        // sw           $s1, 0x3ed8($at)
        mem.WriteU32((uint)((int)c.At + 16088), c.S1);
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sh           $zero, 0x3f14($at)
        mem.WriteU16((uint)((int)c.At + 16148), 0);
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sw           $v1, 0x3f0c($at)
        mem.WriteU32((uint)((int)c.At + 16140), c.V1);
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sw           $v1, 0x3f08($at)
        mem.WriteU32((uint)((int)c.At + 16136), c.V1);
        // jal          0x8004F094
        c.RA = 2149140544u;
        // This goes through the hooked wrapper, so a pre-hook on CutsceneUnk1_dre also applies
        // here. Afterwards the stored index is scaled by 52 via ((v * 3) << 2 + v) << 2, so index
        // 2 adds 104 to 2148007936 + 28652.
        CutsceneUnk1_dre(c, m);
        // lw           $v1, 0($s0)
        c.V1 = mem.ReadU32(c.S0);
        // sll          $v0, $v1, 1
        c.V0 = c.V1 << 1;
        // addu         $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll          $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addu         $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sll          $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // lui          $v1, 0x8008
        c.V1 = 2148007936u;
        // addiu        $v1, $v1, 0x6fec
        c.V1 = c.V1 + 28652;
        // addu         $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sw           $v0, 0x3ef0($at)
        mem.WriteU32((uint)((int)c.At + 16112), c.V0);
        // lw           $v1, 0($v0)
        c.V1 = mem.ReadU32(c.V0);
        // addiu        $a2, $zero, 8
        c.A2 = 8u;
        // sh           $a2, 0x32($v0)
        mem.WriteU16(c.V0 + 50, (ushort)(c.A2));
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sw           $v1, 0x3ef4($at)
        mem.WriteU32((uint)((int)c.At + 16116), c.V1);
        // lw           $v0, 0($v1)
        c.V0 = mem.ReadU32(c.V1);
        // sh           $a2, 0x32($v1)
        mem.WriteU16(c.V1 + 50, (ushort)(c.A2));
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sw           $v0, 0x3ef8($at)
        mem.WriteU32((uint)((int)c.At + 16120), c.V0);
        // lw           $v1, 0($v0)
        c.V1 = mem.ReadU32(c.V0);
        // sh           $a2, 0x32($v0)
        mem.WriteU16(c.V0 + 50, (ushort)(c.A2));
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sw           $v1, 0x3efc($at)
        mem.WriteU32((uint)((int)c.At + 16124), c.V1);
        // lw           $a0, 0($v1)
        c.A0 = mem.ReadU32(c.V1);
        // sh           $a2, 0x32($v1)
        mem.WriteU16(c.V1 + 50, (ushort)(c.A2));
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sw           $a0, 0x3f00($at)
        mem.WriteU32((uint)((int)c.At + 16128), c.A0);
        // lw           $a1, 0($a0)
        c.A1 = mem.ReadU32(c.A0);
        // addiu        $v0, $zero, 1
        c.V0 = 1u;
        // sh           $a2, 0x32($a0)
        mem.WriteU16(c.A0 + 50, (ushort)(c.A2));
        // lui          $at, 0x801a
        c.At = 2149187584u;
        // sw           $a1, 0x3f04($at)
        mem.WriteU32((uint)((int)c.At + 16132), c.A1);
        // lw           $v1, 0($a1)
        c.V1 = mem.ReadU32(c.A1);
        // addiu        $a0, $zero, 4
        c.A0 = 4u;
        // sb           $a0, 7($a1)
        mem.WriteU8(c.A1 + 7, (byte)(c.A0));
        // addiu        $a0, $zero, 3
        c.A0 = 3u;
        // sh           $a2, 0x32($a1)
        mem.WriteU16(c.A1 + 50, (ushort)(c.A2));
        // addiu        $a1, $zero, 0xff
        c.A1 = 255u;
        // sb           $a0, 7($v1)
        mem.WriteU8(c.V1 + 7, (byte)(c.A0));
        // addiu        $a0, $zero, 4
        c.A0 = 4u;
        // sb           $a1, 0x28($v1)
        mem.WriteU8(c.V1 + 40, (byte)(c.A1));
        // sb           $a1, 0x1c($v1)
        mem.WriteU8(c.V1 + 28, (byte)(c.A1));
        // sb           $a1, 0x10($v1)
        mem.WriteU8(c.V1 + 16, (byte)(c.A1));
        // sb           $a1, 4($v1)
        mem.WriteU8(c.V1 + 4, (byte)(c.A1));
        // sb           $zero, 0x29($v1)
        mem.WriteU8(c.V1 + 41, 0);
        // sb           $zero, 0x1d($v1)
        mem.WriteU8(c.V1 + 29, 0);
        // sb           $zero, 0x11($v1)
        mem.WriteU8(c.V1 + 17, 0);
        // sb           $zero, 5($v1)
        mem.WriteU8(c.V1 + 5, 0);
        // sb           $zero, 0x2a($v1)
        mem.WriteU8(c.V1 + 42, 0);
        // sb           $zero, 0x1e($v1)
        mem.WriteU8(c.V1 + 30, 0);
        // sb           $zero, 0x12($v1)
        mem.WriteU8(c.V1 + 18, 0);
        // sb           $zero, 6($v1)
        mem.WriteU8(c.V1 + 6, 0);
        // sh           $a0, 0x20($v1)
        mem.WriteU16(c.V1 + 32, (ushort)(c.A0));
        // sh           $a0, 8($v1)
        mem.WriteU16(c.V1 + 8, (ushort)(c.A0));
        // addiu        $a0, $zero, 0xf8
        c.A0 = 248u;
        // sh           $a0, 0x2c($v1)
        mem.WriteU16(c.V1 + 44, (ushort)(c.A0));
        // sh           $a0, 0x14($v1)
        mem.WriteU16(c.V1 + 20, (ushort)(c.A0));
        // addiu        $a0, $zero, 0x1fd
        c.A0 = 509u;
        // sh           $a0, 0x26($v1)
        mem.WriteU16(c.V1 + 38, (ushort)(c.A0));
        // sh           $a2, 0x32($v1)
        mem.WriteU16(c.V1 + 50, (ushort)(c.A2));
        // lw           $v1, 0($v1)
        c.V1 = mem.ReadU32(c.V1);
        // addiu        $a0, $zero, 1
        c.A0 = 1u;
        // sb           $a0, 7($v1)
        mem.WriteU8(c.V1 + 7, (byte)(c.A0));
        // addiu        $a0, $zero, 3
        c.A0 = 3u;
        // sh           $a0, 8($v1)
        mem.WriteU16(c.V1 + 8, (ushort)(c.A0));
        // addiu        $a0, $zero, 0x2f
        c.A0 = 47u;
        // sh           $a0, 0xa($v1)
        mem.WriteU16(c.V1 + 10, (ushort)(c.A0));
        // addiu        $a0, $zero, 0x4a
        c.A0 = 74u;
        // sb           $a0, 0xd($v1)
        mem.WriteU8(c.V1 + 13, (byte)(c.A0));
        // addiu        $a0, $zero, 0x1fc
        c.A0 = 508u;
        // sb           $a1, 6($v1)
        mem.WriteU8(c.V1 + 6, (byte)(c.A1));
        // sb           $a1, 5($v1)
        mem.WriteU8(c.V1 + 5, (byte)(c.A1));
        // sb           $a1, 4($v1)
        mem.WriteU8(c.V1 + 4, (byte)(c.A1));
        // sh           $a0, 0x26($v1)
        mem.WriteU16(c.V1 + 38, (ushort)(c.A0));
        // sh           $a2, 0x32($v1)
        mem.WriteU16(c.V1 + 50, (ushort)(c.A2));
        // Both paths meet here, with V0 already set to 1 or 0.
        L_800484B0:
        // lw           $ra, 0x18($sp)
        c.RA = mem.ReadU32(c.SP + 24);
        // lw           $s1, 0x14($sp)
        c.S1 = mem.ReadU32(c.SP + 20);
        // lw           $s0, 0x10($sp)
        c.S0 = mem.ReadU32(c.SP + 16);
        // jr           $ra
        // addiu        $sp, $sp, 0x20
        c.SP = c.SP + 32;
        return;
    }

    // un_F0B4
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_dre(CpuContext c, IMemory m) {
        // Same pre-hook pattern as CutsceneUnk1_dre.
        if (!PreHook.Run(Translation.ScriptFunctions_dre.CutsceneUnk3_dre, c, m)) {
            return;
        }
        CutsceneUnk3_dre_Impl(c, m);
    }

    // un_F0B4
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk3_dre_Impl(CpuContext c, IMemory m) {
        // Clears a strip with ClearImage to colour 0, 0, 0. The RECT sits on the stack at SP+16: x
        // = 0, y = 384 + 12 * n, width 64, height 12, where n is the sign-extended low 16 bits of
        // A0. n = 2 gives y = 408, and n = -1 gives 372.
        var mem = (PSMemory)m;
        // addiu        $sp, $sp, -0x20
        c.SP = c.SP - 32u;
        // sll          $a0, $a0, 0x10
        c.A0 = c.A0 << 16;
        // sra          $a0, $a0, 0x10
        // flags: sext declared(i, s)
        c.A0 = (uint)((int)c.A0 >> 16);
        // sll          $v0, $a0, 1
        c.V0 = c.A0 << 1;
        // addu         $v0, $v0, $a0
        c.V0 = c.V0 + c.A0;
        // sll          $v0, $v0, 2
        c.V0 = c.V0 << 2;
        // addiu        $v0, $v0, 0x180
        c.V0 = c.V0 + 384;
        // sh           $v0, 0x12($sp)
        mem.WriteU16(c.SP + 18, (ushort)(c.V0));
        // addiu        $v0, $zero, 0x40
        c.V0 = 64u;
        // sh           $v0, 0x14($sp)
        mem.WriteU16(c.SP + 20, (ushort)(c.V0));
        // addiu        $v0, $zero, 0xc
        c.V0 = 12u;
        // addiu        $a0, $sp, 0x10
        c.A0 = c.SP + 16;
        // addiu        $a1, $zero, 0
        c.A1 = 0u;
        // addiu        $a2, $zero, 0
        c.A2 = 0u;
        // addiu        $a3, $zero, 0
        c.A3 = 0u;
        // sw           $ra, 0x18($sp)
        mem.WriteU32(c.SP + 24, c.RA);
        // sh           $zero, 0x10($sp)
        mem.WriteU16(c.SP + 16, 0);
        // jal          0x800480E4; ClearImage
        // sh           $v0, 0x16($sp)
        mem.WriteU16(c.SP + 22, (ushort)(c.V0));
        // The height at SP+22 is already stored, so the RECT is complete when ClearImage reads it.
        c.RA = 2149140952u;
        SoTN_main.ClearImage(c, m);
        // lw           $ra, 0x18($sp)
        c.RA = mem.ReadU32(c.SP + 24);
        // jr           $ra
        // addiu        $sp, $sp, 0x20
        c.SP = c.SP + 32;
        return;
    }

#if false // Left out of the build (see README): needs CutsceneUnk4_dre_Impl, which nothing defines
    // PlayCutscene
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void CutsceneUnk4_dre(CpuContext c, IMemory m) {
        // Same pre-hook pattern as CutsceneUnk1_dre.
        if (!PreHook.Run(Translation.ScriptFunctions_dre.CutsceneUnk4_dre, c, m)) {
            return;
        }
        CutsceneUnk4_dre_Impl(c, m);
    }
#endif
}
