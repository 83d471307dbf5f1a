namespace Recompiled {
    public static partial class SoTN_bo5 {
        /// <summary>
        /// Runs only while the step halfword at +44 is zero; any nonzero value skips straight to
        /// the epilogue. On that pass it sets up the entity, then fills the two entity slots that
        /// follow it, each 188 bytes long.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityBellSpawner(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m) {
            global::ZalriVel.Runtime.Memory.PSMemory a = (global::ZalriVel.Runtime.Memory.PSMemory)m;

            // The 40-byte frame holds the callee-saved S0–S4 and RA, which the calls below
            // overwrite. The reloads at the end must use the same offsets.
            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 20, c.S1); //sw         $s1, 0x14($sp)
            c.S1 = c.A0; //or         $s1, $a0, $zero
            a.WriteU32(c.SP + 36, c.RA); //sw         $ra, 0x24($sp)
            a.WriteU32(c.SP + 32, c.S4); //sw         $s4, 0x20($sp)
            a.WriteU32(c.SP + 28, c.S3); //sw         $s3, 0x1C($sp)
            a.WriteU32(c.SP + 24, c.S2); //sw         $s2, 0x18($sp)
            a.WriteU32(c.SP + 16, c.S0); //sw         $s0, 0x10($sp)
            c.V0 = a.ReadU16(c.S1 + 44); //lhu        $v0, 0x2C($s1)
            // Table of three halfwords per child at 0x801806C0. S0 advances 6 bytes per pass, so
            // two passes read 12 bytes.
            c.S0 = 0x80180000; //lui        $s0, 0x8018
            c.S0 = c.S0 + 1728; //addiu      $s0, $s0, 0x6C0
            if (c.V0 == 0) {
                c.A0 = 0x80180000; //lui        $a0, 0x8018
                c.A0 = c.A0 + 1156; //addiu      $a0, $a0, 0x484
                c.S3 = c.S1 + 188; //addiu      $s3, $s1, 0xBC
                // RA holds the address that follows the console call, so a callee that spills RA
                // stores this value.
                c.RA = 0x801A1054;
                BO5_InitializeEntity(c, m);
                c.S2 = 0; //or         $s2, $zero, $zero
                c.S4 = 0x80070000; //lui        $s4, 0x8007
                c.S4 = c.S4 + 12430; //addiu      $s4, $s4, 0x308E
                // S1 points 236 bytes into this entity, which is +48 of the first child slot. The
                // stores at -46, -42 and 0 land on the slot's +2, +6 and +48 halfwords.
                c.S1 = c.S1 + 236; //addiu      $s1, $s1, 0xEC
                while (true) {
                    // Loop state lives in S0–S4 because those registers survive the dispatched
                    // call. A0 and A1 are loaded again on every pass.
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 0x1B; //addiu      $a0, $zero, 0x1B
                    c.A1 = c.S3; //or         $a1, $s3, $zero
                    c.RA = 0x801A1070; //jal        0x801A922C
                    global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801A922C);
                    c.V0 = a.ReadU16(c.S0); //lhu        $v0, 0x0($s0)
                    c.S0 = c.S0 + 2; //addiu      $s0, $s0, 0x2
                    c.S2 = c.S2 + 1; //addiu      $s2, $s2, 0x1
                    c.V1 = a.ReadU16(c.S4); //lhu        $v1, 0x0($s4)
                    c.S3 = c.S3 + 188; //addiu      $s3, $s3, 0xBC
                    // The child's +2 is the table value minus the halfword at 0x8007308E, kept to
                    // 16 bits. For example, 300 - 40 = 260, and 10 - 40 wraps to 0xFFE2.
                    c.V0 = c.V0 - c.V1; //subu       $v0, $v0, $v1
                    a.WriteU16(c.S1 - 46, (ushort)c.V0); //sh         $v0, -0x2E($s1)
                    c.V0 = a.ReadU16(c.S0); //lhu        $v0, 0x0($s0)
                    c.V1 = a.ReadU16(c.S4 + 4); //lhu        $v1, 0x4($s4)
                    c.S0 = c.S0 + 2; //addiu      $s0, $s0, 0x2
                    c.V0 = c.V0 - c.V1; //subu       $v0, $v0, $v1
                    // Same rule for +6, but the subtracted halfword comes from 0x80073092.
                    a.WriteU16(c.S1 - 42, (ushort)c.V0); //sh         $v0, -0x2A($s1)
                    c.V0 = a.ReadU16(c.S0); //lhu        $v0, 0x0($s0)
                    c.S0 = c.S0 + 2; //addiu      $s0, $s0, 0x2
                    // The third table value is copied unchanged into the child's +48.
                    a.WriteU16(c.S1 + 0, (ushort)c.V0); //sh         $v0, 0x0($s1)
                    // The counter is tested after the increment, so the body runs exactly twice,
                    // for the slots at +188 and +376.
                    c.V0 = (global::System.Int32)c.S2 < 2 ? 1U : 0U; //slti       $v0, $s2, 0x2
                    if (c.V0 == 0) {
                        break;
                    }
                    c.S1 = c.S1 + 188; //addiu      $s1, $s1, 0xBC
                }
                c.S1 = c.S1 + 188; //addiu      $s1, $s1, 0xBC
            }
            c.RA = a.ReadU32(c.SP + 36); //lw         $ra, 0x24($sp)
            c.S4 = a.ReadU32(c.SP + 32); //lw         $s4, 0x20($sp)
            c.S3 = a.ReadU32(c.SP + 28); //lw         $s3, 0x1C($sp)
            c.S2 = a.ReadU32(c.SP + 24); //lw         $s2, 0x18($sp)
            c.S1 = a.ReadU32(c.SP + 20); //lw         $s1, 0x14($sp)
            c.S0 = a.ReadU32(c.SP + 16); //lw         $s0, 0x10($sp)
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Sets up once while the step at +44 is zero. It requests two drawing elements of kind 4
        /// and writes them as a two-quad strip that starts at this entity's position.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityCastleWall1(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m) {
            global::ZalriVel.Runtime.Memory.PSMemory a = (global::ZalriVel.Runtime.Memory.PSMemory)m;

            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0); //sw         $s0, 0x10($sp)
            c.S0 = c.A0; //or         $s0, $a0, $zero
            a.WriteU32(c.SP + 20, c.RA); //sw         $ra, 0x14($sp)
            c.V0 = a.ReadU16(c.S0 + 44); //lhu        $v0, 0x2C($s0)
            if (c.V0 == 0) {
                c.A0 = 0x80180000; //lui        $a0, 0x8018
                c.A0 = c.A0 + 1156; //addiu      $a0, $a0, 0x484
                c.RA = 0x801A110C;
                BO5_InitializeEntity(c, m);
                c.A0 = 4; //addiu      $a0, $zero, 0x4
                c.V0 = 0x80040000; //lui        $v0, 0x8004
                // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 2. The
                // count 2 matches the two loop passes below.
                c.V0 = a.ReadU32(c.V0 - 14408); //lw         $v0, -0x3848($v0)
                c.A1 = 2; //addiu      $a1, $zero, 0x2
                c.RA = 0x801A1124;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // Only the low 16 bits of the result are used, sign-extended. A value of -1
                // destroys the entity and skips the setup.
                c.V0 = c.V0 << 16; //sll        $v0, $v0, 16
                c.A1 = (global::System.UInt32)((global::System.Int32)c.V0 >> 16); //sra        $a1, $v0, 16
                c.V0 = 0xFFFFFFFF; //addiu      $v0, $zero, -0x1
                if (c.A1 != c.V0) {
                    c.V0 = c.A1 << 1; //sll        $v0, $a1, 1
                } else {
                    c.V0 = c.A1 << 1; //sll        $v0, $a1, 1
                    c.A0 = c.S0; //or         $a0, $s0, $zero
                    c.RA = 0x801A1140;
                    DestroyEntity_bo5(c, m);
                    goto L_Done;
                }
                // Turns the index into 52 * index in three steps: 3n, then 12n, then 13n, then
                // 52n. For example, index 3 gives 0x80086FEC + 156 = 0x80087088.
                c.V0 = c.V0 + c.A1; //addu       $v0, $v0, $a1
                c.V0 = c.V0 << 2; //sll        $v0, $v0, 2
                c.V0 = c.V0 + c.A1; //addu       $v0, $v0, $a1
                c.V0 = c.V0 << 2; //sll        $v0, $v0, 2
                c.V1 = 0x80080000; //lui        $v1, 0x8008
                c.V1 = c.V1 + 28652; //addiu      $v1, $v1, 0x6FEC
                c.A0 = c.V0 + c.V1; //addu       $a0, $v0, $v1
                c.A3 = 0; //or         $a3, $zero, $zero
                c.T3 = 15; //addiu      $t3, $zero, 0xF
                c.T2 = 67; //addiu      $t2, $zero, 0x43
                c.T1 = 163; //addiu      $t1, $zero, 0xA3
                c.T0 = 4294967216; //addiu      $t0, $zero, -0x50
                c.A2 = (global::System.UInt32)(global::System.Int16)(global::System.UInt16)a.ReadU16(c.S0 + 2); //lh         $a2, 0x2($s0)
                c.V0 = a.ReadU32(c.S0 + 52); //lw         $v0, 0x34($s0)
                c.V1 = 0x800000; //lui        $v1, 0x80
                // The index is stored at +100 and the first element's address at +124. Other
                // routines reload the element from +124.
                a.WriteU32(c.S0 + 100, c.A1); //sw         $a1, 0x64($s0)
                a.WriteU32(c.S0 + 124, c.A0); //sw         $a0, 0x7C($s0)
                // Sets bit 0x800000 in the word at +52 and keeps every other bit.
                c.V0 = c.V0 | c.V1; //or         $v0, $v0, $v1
                a.WriteU32(c.S0 + 52, c.V0); //sw         $v0, 0x34($s0)
                // A0 walks a chain. Each element's first word gives the next element's address.
                while (true) {
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = 116; //addiu      $v0, $zero, 0x74
                    a.WriteU16(c.A0 + 14, (ushort)c.V0); //sh         $v0, 0xE($a0)
                    c.V0 = c.A2; //or         $v0, $a2, $zero
                    a.WriteU16(c.A0 + 26, (ushort)c.T3); //sh         $t3, 0x1A($a0)
                    // Only the low byte of +48 enters the subtraction below. The direction test
                    // further down uses the full halfword.
                    c.V1 = a.ReadU8(c.S0 + 48); //lbu        $v1, 0x30($s0)
                    c.A1 = c.A3 << 4; //sll        $a1, $a3, 4
                    a.WriteU16(c.A0 + 32, (ushort)c.V0); //sh         $v0, 0x20($a0)
                    a.WriteU16(c.A0 + 8, (ushort)c.V0); //sh         $v0, 0x8($a0)
                    c.V0 = 115; //addiu      $v0, $zero, 0x73
                    c.V0 = c.V0 - c.A1; //subu       $v0, $v0, $a1
                    a.WriteU8(c.A0 + 25, (byte)c.T2); //sb         $t2, 0x19($a0)
                    a.WriteU8(c.A0 + 13, (byte)c.T2); //sb         $t2, 0xD($a0)
                    a.WriteU8(c.A0 + 49, (byte)c.T1); //sb         $t1, 0x31($a0)
                    a.WriteU8(c.A0 + 37, (byte)c.T1); //sb         $t1, 0x25($a0)
                    // With A3 = 0 and a byte of 0 this gives 115. With A3 = 1 it gives 99, and a
                    // nonzero byte lowers both.
                    c.V0 = c.V0 - c.V1; //subu       $v0, $v0, $v1
                    // T0 is -80 on the first pass and -64 on the second. With a byte of 0 the
                    // second value is 35 on both passes.
                    c.V1 = c.V0 + c.T0; //addu       $v1, $v0, $t0
                    a.WriteU8(c.A0 + 36, (byte)c.V0); //sb         $v0, 0x24($a0)
                    a.WriteU8(c.A0 + 12, (byte)c.V0); //sb         $v0, 0xC($a0)
                    a.WriteU8(c.A0 + 48, (byte)c.V1); //sb         $v1, 0x30($a0)
                    a.WriteU8(c.A0 + 24, (byte)c.V1); //sb         $v1, 0x18($a0)
                    c.V0 = a.ReadU16(c.S0 + 48); //lhu        $v0, 0x30($s0)
                    // A zero +48 makes the strip run left and a nonzero one makes it run right.
                    // The span is 80 on the first pass and 64 on the second. Starting from X =
                    // 100, a zero gives 20 then -44, and a nonzero gives 180 then 244.
                    if (c.V0 == 0) {
                        // The next pass begins at the X reached here, so the two quads share an
                        // edge.
                        c.V0 = c.A2 + 80; //addiu      $v0, $a2, 0x50
                        c.V0 = c.A2 - 80; //addiu      $v0, $a2, -0x50
                        c.A2 = c.V0 + c.A1; //addu       $a2, $v0, $a1
                    } else {
                        c.V0 = c.A2 + 80; //addiu      $v0, $a2, 0x50
                        c.A2 = c.V0 - c.A1; //subu       $a2, $v0, $a1
                    }
                    c.A3 = c.A3 + 1; //addiu      $a3, $a3, 0x1
                    c.V0 = c.A2; //or         $v0, $a2, $zero
                    a.WriteU16(c.A0 + 44, (ushort)c.V0); //sh         $v0, 0x2C($a0)
                    a.WriteU16(c.A0 + 20, (ushort)c.V0); //sh         $v0, 0x14($a0)
                    c.V1 = a.ReadU16(c.S0 + 6); //lhu        $v1, 0x6($s0)
                    c.V0 = 160; //addiu      $v0, $zero, 0xA0
                    a.WriteU16(c.A0 + 38, (ushort)c.V0); //sh         $v0, 0x26($a0)
                    c.V0 = 2; //addiu      $v0, $zero, 0x2
                    a.WriteU16(c.A0 + 50, (ushort)c.V0); //sh         $v0, 0x32($a0)
                    // The bottom edge is 96 below the top edge taken from +6.
                    c.V0 = c.V1 + 96; //addiu      $v0, $v1, 0x60
                    a.WriteU16(c.A0 + 46, (ushort)c.V0); //sh         $v0, 0x2E($a0)
                    a.WriteU16(c.A0 + 34, (ushort)c.V0); //sh         $v0, 0x22($a0)
                    c.V0 = (global::System.Int32)c.A3 < 2 ? 1U : 0U; //slti       $v0, $a3, 0x2
                    a.WriteU16(c.A0 + 22, (ushort)c.V1); //sh         $v1, 0x16($a0)
                    a.WriteU16(c.A0 + 10, (ushort)c.V1); //sh         $v1, 0xA($a0)
                    // This load must come after all stores to the element, because it replaces A0
                    // with the next element's address.
                    c.A0 = a.ReadU32(c.A0); //lw         $a0, 0x0($a0)
                    if (c.V0 == 0) {
                        break;
                    }
                    c.T0 = c.T0 + 16; //addiu      $t0, $t0, 0x10
                }
                c.T0 = c.T0 + 16; //addiu      $t0, $t0, 0x10
            }
            L_Done:
            c.RA = a.ReadU32(c.SP + 20); //lw         $ra, 0x14($sp)
            c.S0 = a.ReadU32(c.SP + 16); //lw         $s0, 0x10($sp)
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// Sets up once while the step at +44 is zero. It draws a grid of 61-unit tiles, three per
        /// row, with the row count taken from the low four bits of +48.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BO5_EntityCastleWall2(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m) {
            global::ZalriVel.Runtime.Memory.PSMemory a = (global::ZalriVel.Runtime.Memory.PSMemory)m;

            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 24, c.S0); //sw         $s0, 0x18($sp)
            c.S0 = c.A0; //or         $s0, $a0, $zero
            a.WriteU32(c.SP + 32, c.RA); //sw         $ra, 0x20($sp)
            a.WriteU32(c.SP + 28, c.S1); //sw         $s1, 0x1C($sp)
            c.V0 = a.ReadU16(c.S0 + 44); //lhu        $v0, 0x2C($s0)
            if (c.V0 == 0) {
                c.A0 = 0x80180000; //lui        $a0, 0x8018
                c.A0 = c.A0 + 1156; //addiu      $a0, $a0, 0x484
                c.RA = 0x801A1294;
                BO5_InitializeEntity(c, m);
                c.V0 = a.ReadU16(c.S0 + 48); //lhu        $v0, 0x30($s0)
                c.A0 = 4; //addiu      $a0, $zero, 0x4
                // The row count is 0–15.
                c.S1 = c.V0 & 15; //andi       $s1, $v0, 0xF
                c.A1 = c.S1 << 1; //sll        $a1, $s1, 1
                c.V0 = 0x80040000; //lui        $v0, 0x8004
                c.V0 = a.ReadU32(c.V0 - 14408); //lw         $v0, -0x3848($v0)
                // Asks for 3 * count elements, which matches the three tiles written per row. The
                // two must change together.
                c.A1 = c.A1 + c.S1; //addu       $a1, $a1, $s1
                c.RA = 0x801A12B8;
                global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16; //sll        $v0, $v0, 16
                c.A1 = (global::System.UInt32)((global::System.Int32)c.V0 >> 16); //sra        $a1, $v0, 16
                c.V0 = 0xFFFFFFFF; //addiu      $v0, $zero, -0x1
                if (c.A1 != c.V0) {
                    c.V0 = c.A1 << 1; //sll        $v0, $a1, 1
                } else {
                    c.V0 = c.A1 << 1; //sll        $v0, $a1, 1
                    c.A0 = c.S0; //or         $a0, $s0, $zero
                    c.RA = 0x801A12D4;
                    DestroyEntity_bo5(c, m);
                    goto L_Done;
                }
                c.V0 = c.V0 + c.A1; //addu       $v0, $v0, $a1
                c.V0 = c.V0 << 2; //sll        $v0, $v0, 2
                c.V0 = c.V0 + c.A1; //addu       $v0, $v0, $a1
                c.V0 = c.V0 << 2; //sll        $v0, $v0, 2
                c.V1 = 0x80080000; //lui        $v1, 0x8008
                c.V1 = c.V1 + 28652; //addiu      $v1, $v1, 0x6FEC
                c.A0 = c.V0 + c.V1; //addu       $a0, $v0, $v1
                c.V0 = a.ReadU32(c.S0 + 52); //lw         $v0, 0x34($s0)
                // X is sign-extended, so negative positions keep their sign as the tiles step by
                // 61.
                c.T5 = (global::System.UInt32)(global::System.Int16)(global::System.UInt16)a.ReadU16(c.S0 + 2); //lh         $t5, 0x2($s0)
                c.V1 = 0x800000; //lui        $v1, 0x80
                a.WriteU32(c.S0 + 100, c.A1); //sw         $a1, 0x64($s0)
                a.WriteU32(c.S0 + 124, c.A0); //sw         $a0, 0x7C($s0)
                c.V0 = c.V0 | c.V1; //or         $v0, $v0, $v1
                a.WriteU32(c.S0 + 52, c.V0); //sw         $v0, 0x34($s0)
                c.V0 = (global::System.UInt32)(global::System.Int16)(global::System.UInt16)a.ReadU16(c.S0 + 6); //lh         $v0, 0x6($s0)
                // With a count of zero, zero elements are requested and the loops are skipped. The
                // index is still stored and the flag is still set.
                if (c.S1 == 0) {
                    c.T2 = 0; //or         $t2, $zero, $zero
                } else {
                    c.T2 = 0; //or         $t2, $zero, $zero
                    c.T4 = 193; //addiu      $t4, $zero, 0xC1
                    c.T3 = 254; //addiu      $t3, $zero, 0xFE
                    c.T0 = c.V0; //or         $t0, $v0, $zero
                    while (true) {
                        global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A3 = 0; //or         $a3, $zero, $zero
                        // Each row is 61 units tall, the same as the texture span 193 to 254
                        // written below.
                        c.T1 = c.T0 + 61; //addiu      $t1, $t0, 0x3D
                        c.A1 = c.T5; //or         $a1, $t5, $zero
                        c.A2 = c.A1; //or         $a2, $a1, $zero
                        while (true) {
                            global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = 15; //addiu      $v0, $zero, 0xF
                            a.WriteU16(c.A0 + 26, (ushort)c.V0); //sh         $v0, 0x1A($a0)
                            c.V0 = 200; //addiu      $v0, $zero, 0xC8
                            a.WriteU16(c.A0 + 14, (ushort)c.V0); //sh         $v0, 0xE($a0)
                            a.WriteU8(c.A0 + 36, (byte)c.T4); //sb         $t4, 0x24($a0)
                            a.WriteU8(c.A0 + 12, (byte)c.T4); //sb         $t4, 0xC($a0)
                            a.WriteU8(c.A0 + 48, (byte)c.T3); //sb         $t3, 0x30($a0)
                            a.WriteU8(c.A0 + 24, (byte)c.T3); //sb         $t3, 0x18($a0)
                            a.WriteU8(c.A0 + 25, (byte)c.T4); //sb         $t4, 0x19($a0)
                            a.WriteU8(c.A0 + 13, (byte)c.T4); //sb         $t4, 0xD($a0)
                            a.WriteU8(c.A0 + 49, (byte)c.T3); //sb         $t3, 0x31($a0)
                            a.WriteU8(c.A0 + 37, (byte)c.T3); //sb         $t3, 0x25($a0)
                            // Bit 0x100 of +48 picks the growth direction. When it is clear, tiles
                            // go right from X: 10–71, 71–132 and 132–193 for X = 10. When it is
                            // set, they go left.
                            c.V0 = a.ReadU16(c.S0 + 48); //lhu        $v0, 0x30($s0)
                            c.V0 = c.V0 & 256; //andi       $v0, $v0, 0x100
                            if (c.V0 == 0) {
                                c.V1 = c.A2 - 61; //addiu      $v1, $a2, -0x3D
                                c.V1 = c.A1 + 61; //addiu      $v1, $a1, 0x3D
                                c.V0 = c.A1; //or         $v0, $a1, $zero
                            } else {
                                c.V1 = c.A2 - 61; //addiu      $v1, $a2, -0x3D
                                c.V0 = c.A2; //or         $v0, $a2, $zero
                            }
                            a.WriteU16(c.A0 + 32, (ushort)c.V0); //sh         $v0, 0x20($a0)
                            a.WriteU16(c.A0 + 8, (ushort)c.V0); //sh         $v0, 0x8($a0)
                            a.WriteU16(c.A0 + 44, (ushort)c.V1); //sh         $v1, 0x2C($a0)
                            a.WriteU16(c.A0 + 20, (ushort)c.V1); //sh         $v1, 0x14($a0)
                            // A1 and A2 move apart by 61 each pass, but only one of them is used,
                            // depending on the bit.
                            c.A1 = c.A1 + 61; //addiu      $a1, $a1, 0x3D
                            c.A3 = c.A3 + 1; //addiu      $a3, $a3, 0x1
                            c.V0 = c.T0; //or         $v0, $t0, $zero
                            a.WriteU16(c.A0 + 22, (ushort)c.V0); //sh         $v0, 0x16($a0)
                            a.WriteU16(c.A0 + 10, (ushort)c.V0); //sh         $v0, 0xA($a0)
                            c.V0 = 160; //addiu      $v0, $zero, 0xA0
                            a.WriteU16(c.A0 + 38, (ushort)c.V0); //sh         $v0, 0x26($a0)
                            c.V0 = 2; //addiu      $v0, $zero, 0x2
                            a.WriteU16(c.A0 + 50, (ushort)c.V0); //sh         $v0, 0x32($a0)
                            c.V0 = (global::System.Int32)c.A3 < 3 ? 1U : 0U; //slti       $v0, $a3, 0x3
                            a.WriteU16(c.A0 + 46, (ushort)c.T1); //sh         $t1, 0x2E($a0)
                            a.WriteU16(c.A0 + 34, (ushort)c.T1); //sh         $t1, 0x22($a0)
                            // Follows the chain link. The walk assumes at least 3 * count linked
                            // elements.
                            c.A0 = a.ReadU32(c.A0); //lw         $a0, 0x0($a0)
                            if (c.V0 == 0) {
                                break;
                            }
                            c.A2 = c.A2 - 61; //addiu      $a2, $a2, -0x3D
                        }
                        c.A2 = c.A2 - 61; //addiu      $a2, $a2, -0x3D
                        c.T2 = c.T2 + 1; //addiu      $t2, $t2, 0x1
                        // A signed compare against the count. The outer loop runs count times.
                        c.V0 = (global::System.Int32)c.T2 < (global::System.Int32)c.S1 ? 1U : 0U; //slt        $v0, $t2, $s1
                        if (c.V0 == 0) {
                            break;
                        }
                        // The next row starts 61 lower. For example, with Y = 20 the rows are
                        // 20–81 and 81–142.
                        c.T0 = c.T0 + 61; //addiu      $t0, $t0, 0x3D
                    }
                    c.T0 = c.T0 + 61; //addiu      $t0, $t0, 0x3D
                }
            }
            L_Done:
            c.RA = a.ReadU32(c.SP + 32); //lw         $ra, 0x20($sp)
            c.S1 = a.ReadU32(c.SP + 28); //lw         $s1, 0x1C($sp)
            c.S0 = a.ReadU32(c.SP + 24); //lw         $s0, 0x18($sp)
            c.SP = c.SP + 40;
        }
        /// <summary>
        /// Step 0 does the setup and then sets the shared bytes. Step 1 only sets the shared bytes
        /// and height. Any other step does nothing.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A1404_bo5(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m) {
            global::ZalriVel.Runtime.Memory.PSMemory a = (global::ZalriVel.Runtime.Memory.PSMemory)m;

            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16, c.S0); //sw         $s0, 0x10($sp)
            c.S0 = c.A0; //or         $s0, $a0, $zero
            a.WriteU32(c.SP + 20, c.RA); //sw         $ra, 0x14($sp)
            c.V1 = a.ReadU16(c.S0 + 44); //lhu        $v1, 0x2C($s0)
            if (c.V1 == 0) {
                c.V0 = 1; //addiu      $v0, $zero, 0x1
            } else {
                c.V0 = 1; //addiu      $v0, $zero, 0x1
                if (c.V1 == c.V0) {
                    c.A0 = 16; //addiu      $a0, $zero, 0x10
                    goto L_SetColor;
                }
                c.A0 = 16; //addiu      $a0, $zero, 0x10
                goto L_Done;
            }
            c.A0 = 0x80180000; //lui        $a0, 0x8018
            c.A0 = c.A0 + 1156; //addiu      $a0, $a0, 0x484
            c.RA = 0x801A1444;
            BO5_InitializeEntity(c, m);
            // Requests one element of kind 3. A result of -1 destroys the entity.
            c.A0 = 3; //addiu      $a0, $zero, 0x3
            c.V0 = 0x80040000; //lui        $v0, 0x8004
            c.V0 = a.ReadU32(c.V0 - 14408); //lw         $v0, -0x3848($v0)
            c.A1 = 1; //addiu      $a1, $zero, 0x1
            c.RA = 0x801A145C;
            global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16; //sll        $v0, $v0, 16
            c.A0 = (global::System.UInt32)((global::System.Int32)c.V0 >> 16); //sra        $a0, $v0, 16
            c.V0 = 0xFFFFFFFF; //addiu      $v0, $zero, -0x1
            if (c.A0 != c.V0) {
                c.V0 = c.A0 << 1; //sll        $v0, $a0, 1
            } else {
                c.V0 = c.A0 << 1; //sll        $v0, $a0, 1
                c.A0 = c.S0; //or         $a0, $s0, $zero
                c.RA = 0x801A1478;
                DestroyEntity_bo5(c, m);
                goto L_Done;
            }
            c.V0 = c.V0 + c.A0; //addu       $v0, $v0, $a0
            c.V0 = c.V0 << 2; //sll        $v0, $v0, 2
            c.V0 = c.V0 + c.A0; //addu       $v0, $v0, $a0
            c.V0 = c.V0 << 2; //sll        $v0, $v0, 2
            c.V1 = 0x80080000; //lui        $v1, 0x8008
            c.V1 = c.V1 + 28652; //addiu      $v1, $v1, 0x6FEC
            c.A2 = c.V0 + c.V1; //addu       $a2, $v0, $v1
            c.V0 = a.ReadU32(c.S0 + 52); //lw         $v0, 0x34($s0)
            c.V1 = 0x800000; //lui        $v1, 0x80
            a.WriteU32(c.S0 + 100, c.A0); //sw         $a0, 0x64($s0)
            a.WriteU32(c.S0 + 124, c.A2); //sw         $a2, 0x7C($s0)
            c.V0 = c.V0 | c.V1; //or         $v0, $v0, $v1
            a.WriteU32(c.S0 + 52, c.V0); //sw         $v0, 0x34($s0)
            c.V0 = 64; //addiu      $v0, $zero, 0x40
            // Bytes +4, +5 and +6 get 64, 56 and 48.
            a.WriteU8(c.A2 + 4, (byte)c.V0); //sb         $v0, 0x4($a2)
            c.V0 = 56; //addiu      $v0, $zero, 0x38
            a.WriteU8(c.A2 + 5, (byte)c.V0); //sb         $v0, 0x5($a2)
            c.V0 = 48; //addiu      $v0, $zero, 0x30
            c.V1 = 256; //addiu      $v1, $zero, 0x100
            a.WriteU8(c.A2 + 6, (byte)c.V0); //sb         $v0, 0x6($a2)
            a.WriteU16(c.A2 + 20, (ushort)c.V1); //sh         $v1, 0x14($a2)
            a.WriteU16(c.A2 + 44, (ushort)c.V1); //sh         $v1, 0x2C($a2)
            a.WriteU16(c.A2 + 32, (ushort)c.V1); //sh         $v1, 0x20($a2)
            // These reads must follow the byte stores above. The word at +4, including those
            // bytes, is copied to +16, +28 and +40, so all four slots hold the same value.
            c.V1 = a.ReadU32(c.A2 + 4); //lw         $v1, 0x4($a2)
            c.A0 = a.ReadU32(c.A2 + 4); //lw         $a0, 0x4($a2)
            c.A1 = a.ReadU32(c.A2 + 4); //lw         $a1, 0x4($a2)
            c.V0 = 104; //addiu      $v0, $zero, 0x68
            a.WriteU16(c.A2 + 8, (ushort)c.V0); //sh         $v0, 0x8($a2)
            c.V0 = 232; //addiu      $v0, $zero, 0xE8
            a.WriteU16(c.A2 + 10, (ushort)c.V0); //sh         $v0, 0xA($a2)
            c.V0 = 112; //addiu      $v0, $zero, 0x70
            a.WriteU16(c.A2 + 22, (ushort)c.V0); //sh         $v0, 0x16($a2)
            c.V0 = 240; //addiu      $v0, $zero, 0xF0
            a.WriteU16(c.A2 + 46, (ushort)c.V0); //sh         $v0, 0x2E($a2)
            a.WriteU16(c.A2 + 34, (ushort)c.V0); //sh         $v0, 0x22($a2)
            c.V0 = 94; //addiu      $v0, $zero, 0x5E
            a.WriteU16(c.A2 + 38, (ushort)c.V0); //sh         $v0, 0x26($a2)
            a.WriteU16(c.A2 + 50, (ushort)0); //sh         $zero, 0x32($a2)
            a.WriteU32(c.A2 + 16, c.V1); //sw         $v1, 0x10($a2)
            a.WriteU32(c.A2 + 28, c.A0); //sw         $a0, 0x1C($a2)
            a.WriteU32(c.A2 + 40, c.A1); //sw         $a1, 0x28($a2)
            // A0 = 16 here matches the step-1 path, so both paths store the same three bytes.
            c.A0 = 16; //addiu      $a0, $zero, 0x10
            L_SetColor:
            c.V1 = 8; //addiu      $v1, $zero, 0x8
            // Each of the three values, 8, 56 and 16, goes to two places: 0x8003CB25–27 and
            // 0x80054319–1B.
            c.At = 0x80040000; //lui        $at, 0x8004
            a.WriteU8(c.At - 13530, (byte)c.V1); //sb         $v1, -0x34DA($at)
            c.At = 0x80050000; //lui        $at, 0x8005
            a.WriteU8(c.At + 17178, (byte)c.V1); //sb         $v1, 0x431A($at)
            c.V1 = 0x80070000; //lui        $v1, 0x8007
            // A signed halfword, so values above 0x7FFF count as negative and raise the result
            // above 128.
            c.V1 = (global::System.UInt32)(global::System.Int16)(global::System.UInt16)a.ReadU16(c.V1 + 13278); //lh         $v1, 0x33DE($v1)
            c.V0 = 56; //addiu      $v0, $zero, 0x38
            c.At = 0x80040000; //lui        $at, 0x8004
            a.WriteU8(c.At - 13529, (byte)c.V0); //sb         $v0, -0x34D9($at)
            c.At = 0x80050000; //lui        $at, 0x8005
            a.WriteU8(c.At + 17179, (byte)c.V0); //sb         $v0, 0x431B($at)
            c.V0 = 128; //addiu      $v0, $zero, 0x80
            c.At = 0x80040000; //lui        $at, 0x8004
            a.WriteU8(c.At - 13531, (byte)c.A0); //sb         $a0, -0x34DB($at)
            c.At = 0x80050000; //lui        $at, 0x8005
            a.WriteU8(c.At + 17177, (byte)c.A0); //sb         $a0, 0x4319($at)
            // The element's +22 becomes 112 - max(0, 128 - h). For h = 100 it is 84. For any h of
            // 128 or more it stays 112.
            c.V1 = c.V0 - c.V1; //subu       $v1, $v0, $v1
            if ((global::System.Int32)c.V1 >= 0) {
                c.V0 = 112; //addiu      $v0, $zero, 0x70
            } else {
                c.V0 = 112; //addiu      $v0, $zero, 0x70
                c.V1 = 0; //or         $v1, $zero, $zero
            }
            // The element is reloaded from +124 because A2 is not set on the step-1 path.
            c.A2 = a.ReadU32(c.S0 + 124); //lw         $a2, 0x7C($s0)
            c.V0 = c.V0 - c.V1; //subu       $v0, $v0, $v1
            a.WriteU16(c.A2 + 22, (ushort)c.V0); //sh         $v0, 0x16($a2)
            L_Done:
            c.RA = a.ReadU32(c.SP + 20); //lw         $ra, 0x14($sp)
            c.S0 = a.ReadU32(c.SP + 16); //lw         $s0, 0x10($sp)
            c.SP = c.SP + 24;
        }
        /// <summary>
        /// A state machine on the step at +44. It places the object, and waits for the word at
        /// 0x801806DC to become nonzero or zero. It moves the object down and up between limits,
        /// and writes or clears four halfwords in a table.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801A159C(global::ZalriVel.Runtime.Context.CpuContext c, global::ZalriVel.Runtime.Memory.IMemory m) {
            global::ZalriVel.Runtime.Memory.PSMemory a = (global::ZalriVel.Runtime.Memory.PSMemory)m;

            c.SP = c.SP - 40;
            a.WriteU32(c.SP + 32, c.S0); //sw         $s0, 0x20($sp)
            c.S0 = c.A0; //or         $s0, $a0, $zero
            a.WriteU32(c.SP + 36, c.RA); //sw         $ra, 0x24($sp)
            c.V1 = a.ReadU16(c.S0 + 44); //lhu        $v1, 0x2C($s0)
            // An unsigned compare, so steps of 12 or more fall through with no work.
            c.V0 = c.V1 < 12 ? 1U : 0U; //sltiu      $v0, $v1, 0xC
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2; //sll        $v0, $v1, 2
            } else {
                c.V0 = c.V1 << 2; //sll        $v0, $v1, 2
                c.At = 0x801A0000; //lui        $at, 0x801A
                c.At = c.At + c.V0; //addu       $at, $at, $v0
                // The jump table sits at 0x8019F5A4, with 4 bytes per step.
                c.V0 = a.ReadU32(c.At - 2652); //lw         $v0, -0xA5C($at)
                switch (c.V0) {
                    case 0x801A15D8: goto L_Init;
                    case 0x801A1694: goto L_WaitOpen;
                    case 0x801A170C: goto L_MoveDown;
                    case 0x801A173C: goto L_WaitClose;
                    case 0x801A1790: goto L_MoveUpLimit;
                    case 0x801A17CC: goto L_MoveUp;
                    case 0x801A1800: goto L_WaitFlagClear;
                    case 0x801A1828: goto L_MoveDownLimit;
                    case 0x801A1870: goto L_Done;
                    default:
                        // Any target not listed here is left to the dispatcher.
                        global::ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
                L_Init:
                c.A0 = 0x80180000; //lui        $a0, 0x8018
                c.A0 = c.A0 + 1228; //addiu      $a0, $a0, 0x4CC
                c.RA = 0x801A15E8;
                BO5_InitializeEntity(c, m);
                c.V1 = a.ReadU16(c.S0 + 48); //lhu        $v1, 0x30($s0)
                c.V0 = 92; //addiu      $v0, $zero, 0x5C
                a.WriteU16(c.S0 + 36, (ushort)c.V0); //sh         $v0, 0x24($s0)
                // Bit 2 of +48 takes precedence. It stores 14 at +86 and skips the positioning.
                c.V0 = c.V1 & 2; //andi       $v0, $v1, 0x2
                if (c.V0 == 0) {
                    c.V0 = 14; //addiu      $v0, $zero, 0xE
                } else {
                    c.V0 = 14; //addiu      $v0, $zero, 0xE
                    a.WriteU16(c.S0 + 86, (ushort)c.V0); //sh         $v0, 0x56($s0)
                    goto L_Done;
                }
                c.V0 = c.V1 & 1; //andi       $v0, $v1, 0x1
                if (c.V0 == 0) {
                    c.V0 = 13; //addiu      $v0, $zero, 0xD
                } else {
                    c.V0 = 13; //addiu      $v0, $zero, 0xD
                    a.WriteU16(c.S0 + 86, (ushort)c.V0); //sh         $v0, 0x56($s0)
                    // With bit 1 set, X is 464 minus the halfword at 0x8007308E. Otherwise it is
                    // 16 minus that halfword, for example 16 - 0 = 16.
                    c.V1 = 0x80070000; //lui        $v1, 0x8007
                    c.V1 = a.ReadU16(c.V1 + 12430); //lhu        $v1, 0x308E($v1)
                    c.V0 = 464; //addiu      $v0, $zero, 0x1D0
                    goto L_SetPosX;
                }
                c.V0 = 12; //addiu      $v0, $zero, 0xC
                a.WriteU16(c.S0 + 86, (ushort)c.V0); //sh         $v0, 0x56($s0)
                c.V1 = 0x80070000; //lui        $v1, 0x8007
                c.V1 = a.ReadU16(c.V1 + 12430); //lhu        $v1, 0x308E($v1)
                c.V0 = 16; //addiu      $v0, $zero, 0x10
                L_SetPosX:
                c.V0 = c.V0 - c.V1; //subu       $v0, $v0, $v1
                a.WriteU16(c.S0 + 2, (ushort)c.V0); //sh         $v0, 0x2($s0)
                // Y is 32 minus the halfword at 0x80073092. The limit states compare against this
                // same sum.
                c.V1 = 0x80070000; //lui        $v1, 0x8007
                c.V1 = a.ReadU16(c.V1 + 12434); //lhu        $v1, 0x3092($v1)
                c.V0 = 32; //addiu      $v0, $zero, 0x20
                c.V0 = c.V0 - c.V1; //subu       $v0, $v0, $v1
                a.WriteU16(c.S0 + 6, (ushort)c.V0); //sh         $v0, 0x6($s0)
                // Creates a kind-33 entity from this one into the slot 188 bytes ahead. The +236,
                // +194 and +190 stores below are that slot's +48, +6 and +2.
                c.A0 = 33; //addiu      $a0, $zero, 0x21
                c.A1 = c.S0; //or         $a1, $s0, $zero
                c.A2 = c.S0 + 188; //addiu      $a2, $s0, 0xBC
                c.RA = 0x801A1668;
                BO5_CreateEntityFromEntity(c, m);
                // +48 is read before the child's fields are written. A nonzero value shifts the
                // child's X right by 16.
                c.V1 = a.ReadU16(c.S0 + 48); //lhu        $v1, 0x30($s0)
                c.V0 = 2; //addiu      $v0, $zero, 0x2
                a.WriteU16(c.S0 + 236, (ushort)c.V0); //sh         $v0, 0xEC($s0)
                c.V0 = 160; //addiu      $v0, $zero, 0xA0
                if (c.V1 == 0) {
                    a.WriteU16(c.S0 + 194, (ushort)c.V0); //sh         $v0, 0xC2($s0)
                    goto L_Done;
                }
                a.WriteU16(c.S0 + 194, (ushort)c.V0); //sh         $v0, 0xC2($s0)
                c.V0 = a.ReadU16(c.S0 + 190); //lhu        $v0, 0xBE($s0)
                c.V0 = c.V0 + 16; //addiu      $v0, $v0, 0x10
                a.WriteU16(c.S0 + 190, (ushort)c.V0); //sh         $v0, 0xBE($s0)
                goto L_Done;
                L_WaitOpen:
                c.V0 = 0x80180000; //lui        $v0, 0x8018
                c.V0 = a.ReadU32(c.V0 + 1756); //lw         $v0, 0x6DC($v0)
                if (c.V0 == 0) {
                    goto L_Done;
                }
                c.V0 = a.ReadU16(c.S0 + 48); //lhu        $v0, 0x30($s0)
                c.V0 = c.V0 & 2; //andi       $v0, $v0, 0x2
                if (c.V0 == 0) {
                    c.V0 = 8; //addiu      $v0, $zero, 0x8
                } else {
                    c.V0 = 8; //addiu      $v0, $zero, 0x8
                    a.WriteU16(c.S0 + 44, (ushort)c.V0); //sh         $v0, 0x2C($s0)
                    goto L_Done;
                }
                // The first index is 193 when +48 is zero and 222 otherwise.
                c.V0 = a.ReadU16(c.S0 + 48); //lhu        $v0, 0x30($s0)
                if (c.V0 == 0) {
                    c.A0 = 193; //addiu      $a0, $zero, 0xC1
                } else {
                    c.A0 = 193; //addiu      $a0, $zero, 0xC1
                    c.A0 = 222; //addiu      $a0, $zero, 0xDE
                }
                c.A2 = 1203; //addiu      $a2, $zero, 0x4B3
                c.A1 = 3; //addiu      $a1, $zero, 0x3
                // The table base is reloaded from 0x80073084 on every pass. The entries are 32
                // halfwords apart: 193, 225, 257 and 289.
                while (true) {
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.A0 << 1; //sll        $v0, $a0, 1
                    c.A0 = c.A0 + 32; //addiu      $a0, $a0, 0x20
                    c.V1 = 0x80070000; //lui        $v1, 0x8007
                    c.V1 = a.ReadU32(c.V1 + 12420); //lw         $v1, 0x3084($v1)
                    c.A1 = c.A1 - 1; //addiu      $a1, $a1, -0x1
                    c.V0 = c.V0 + c.V1; //addu       $v0, $v0, $v1
                    if ((global::System.Int32)c.A1 < 0) {
                        break;
                    }
                    a.WriteU16(c.V0, (ushort)c.A2); //sh         $a2, 0x0($v0)
                }
                // The loop body stores only three entries. This store after the exit is the
                // fourth, so both must stay.
                a.WriteU16(c.V0, (ushort)c.A2); //sh         $a2, 0x0($v0)
                c.V0 = 2; //addiu      $v0, $zero, 0x2
                a.WriteU16(c.S0 + 44, (ushort)c.V0); //sh         $v0, 0x2C($s0)
                goto L_Done;
                L_MoveDown:
                c.V1 = 65536; //lui        $v1, 0x1
                // The word at +4 is 16.16 fixed point, and its high half is the Y halfword at +6.
                // Adding 0x12000 moves the object down by 1.125 per call.
                c.V0 = a.ReadU32(c.S0 + 4); //lw         $v0, 0x4($s0)
                c.V1 = c.V1 | 8192; //ori        $v1, $v1, 0x2000
                c.V0 = c.V0 + c.V1; //addu       $v0, $v0, $v1
                // Clamps at 0x460000 (70.0) and then advances the step. The test is signed.
                c.V1 = 4587520; //lui        $v1, 0x46
                a.WriteU32(c.S0 + 4, c.V0); //sw         $v0, 0x4($s0)
                c.V0 = (global::System.Int32)c.V1 < (global::System.Int32)c.V0 ? 1U : 0U; //slt        $v0, $v1, $v0
                if (c.V0 == 0) {
                    goto L_Done;
                }
                c.V0 = a.ReadU16(c.S0 + 44); //lhu        $v0, 0x2C($s0)
                a.WriteU32(c.S0 + 4, c.V1); //sw         $v1, 0x4($s0)
                goto L_IncState;
                L_WaitClose:
                c.V0 = 0x80180000; //lui        $v0, 0x8018
                c.V0 = a.ReadU32(c.V0 + 1756); //lw         $v0, 0x6DC($v0)
                if (c.V0 != 0) {
                    goto L_Done;
                }
                c.V0 = a.ReadU16(c.S0 + 48); //lhu        $v0, 0x30($s0)
                // Uses the same four entries as the writing state, and sets them to zero here.
                if (c.V0 == 0) {
                    c.A0 = 193; //addiu      $a0, $zero, 0xC1
                } else {
                    c.A0 = 193; //addiu      $a0, $zero, 0xC1
                    c.A0 = 222; //addiu      $a0, $zero, 0xDE
                }
                c.A1 = 3; //addiu      $a1, $zero, 0x3
                while (true) {
                    global::ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = c.A0 << 1; //sll        $v0, $a0, 1
                    c.A0 = c.A0 + 32; //addiu      $a0, $a0, 0x20
                    c.V1 = 0x80070000; //lui        $v1, 0x8007
                    c.V1 = a.ReadU32(c.V1 + 12420); //lw         $v1, 0x3084($v1)
                    c.A1 = c.A1 - 1; //addiu      $a1, $a1, -0x1
                    c.V0 = c.V0 + c.V1; //addu       $v0, $v0, $v1
                    if ((global::System.Int32)c.A1 < 0) {
                        break;
                    }
                    a.WriteU16(c.V0, (ushort)0); //sh         $zero, 0x0($v0)
                }
                a.WriteU16(c.V0, (ushort)0); //sh         $zero, 0x0($v0)
                goto L_LoadState;
                L_MoveUpLimit:
                c.V1 = 4294901760; //lui        $v1, 0xFFFF
                c.V0 = a.ReadU32(c.S0 + 4); //lw         $v0, 0x4($s0)
                c.V1 = c.V1 | 16384; //ori        $v1, $v1, 0x4000
                c.V0 = c.V0 + c.V1; //addu       $v0, $v0, $v1
                a.WriteU32(c.S0 + 4, c.V0); //sw         $v0, 0x4($s0)
                c.V0 = (global::System.UInt32)(global::System.Int16)(global::System.UInt16)a.ReadU16(c.S0 + 6); //lh         $v0, 0x6($s0)
                c.V1 = 0x80070000; //lui        $v1, 0x8007
                c.V1 = (global::System.UInt32)(global::System.Int16)(global::System.UInt16)a.ReadU16(c.V1 + 12434); //lh         $v1, 0x3092($v1)
                // Unlike the plain move states, this test adds the offset at 0x80073092. Y stops
                // where that sum would drop below 32.
                c.V0 = c.V0 + c.V1; //addu       $v0, $v0, $v1
                c.V0 = (global::System.Int32)c.V0 < 32 ? 1U : 0U; //slti       $v0, $v0, 0x20
                if (c.V0 == 0) {
                    c.A0 = c.V1; //or         $a0, $v1, $zero
                    goto L_Done;
                }
                c.A0 = c.V1; //or         $a0, $v1, $zero
                c.V0 = 32; //addiu      $v0, $zero, 0x20
                goto L_SetPosY;
                L_MoveUp:
                c.A0 = 4294836224; //lui        $a0, 0xFFFE
                c.A0 = c.A0 | 57344; //ori        $a0, $a0, 0xE000
                c.V1 = 0x800000; //lui        $v1, 0x80
                c.V0 = a.ReadU32(c.S0 + 4); //lw         $v0, 0x4($s0)
                c.V1 = c.V1 | 65535; //ori        $v1, $v1, 0xFFFF
                c.V0 = c.V0 + c.A0; //addu       $v0, $v0, $a0
                c.V1 = (global::System.Int32)c.V1 < (global::System.Int32)c.V0 ? 1U : 0U; //slt        $v1, $v1, $v0
                if (c.V1 != 0) {
                    a.WriteU32(c.S0 + 4, c.V0); //sw         $v0, 0x4($s0)
                    goto L_Done;
                }
                a.WriteU32(c.S0 + 4, c.V0); //sw         $v0, 0x4($s0)
                c.V0 = a.ReadU16(c.S0 + 44); //lhu        $v0, 0x2C($s0)
                c.V1 = 8454144; //lui        $v1, 0x81
                a.WriteU32(c.S0 + 4, c.V1); //sw         $v1, 0x4($s0)
                goto L_IncState;
                L_WaitFlagClear:
                c.V0 = 0x80180000; //lui        $v0, 0x8018
                c.V0 = a.ReadU32(c.V0 + 1756); //lw         $v0, 0x6DC($v0)
                if (c.V0 != 0) {
                    goto L_Done;
                }
                L_LoadState:
                c.V0 = a.ReadU16(c.S0 + 44); //lhu        $v0, 0x2C($s0)
                L_IncState:
                c.V0 = c.V0 + 1; //addiu      $v0, $v0, 0x1
                a.WriteU16(c.S0 + 44, (ushort)c.V0); //sh         $v0, 0x2C($s0)
                goto L_Done;
                L_MoveDownLimit:
                c.V0 = a.ReadU32(c.S0 + 4); //lw         $v0, 0x4($s0)
                // Moves the object down by 0.75 per call.
                c.V1 = 49152; //ori        $v1, $zero, 0xC000
                c.V0 = c.V0 + c.V1; //addu       $v0, $v0, $v1
                a.WriteU32(c.S0 + 4, c.V0); //sw         $v0, 0x4($s0)
                c.V0 = (global::System.UInt32)(global::System.Int16)(global::System.UInt16)a.ReadU16(c.S0 + 6); //lh         $v0, 0x6($s0)
                c.V1 = 0x80070000; //lui        $v1, 0x8007
                c.V1 = (global::System.UInt32)(global::System.Int16)(global::System.UInt16)a.ReadU16(c.V1 + 12434); //lh         $v1, 0x3092($v1)
                c.V0 = c.V0 + c.V1; //addu       $v0, $v0, $v1
                // Once Y plus the offset exceeds 160, Y is set so that the sum is exactly 160.
                c.V0 = (global::System.Int32)c.V0 < 161 ? 1U : 0U; //slti       $v0, $v0, 0xA1
                if (c.V0 != 0) {
                    c.A0 = c.V1; //or         $a0, $v1, $zero
                    goto L_Done;
                }
                c.A0 = c.V1; //or         $a0, $v1, $zero
                c.V0 = 160; //addiu      $v0, $zero, 0xA0
                // Shared by both limit states. V0 holds the target, 32 or 160, and A0 holds the
                // offset.
                L_SetPosY:
                c.V1 = a.ReadU16(c.S0 + 44); //lhu        $v1, 0x2C($s0)
                c.V0 = c.V0 - c.A0; //subu       $v0, $v0, $a0
                a.WriteU16(c.S0 + 6, (ushort)c.V0); //sh         $v0, 0x6($s0)
                c.V1 = c.V1 + 1; //addiu      $v1, $v1, 0x1
                a.WriteU16(c.S0 + 44, (ushort)c.V1); //sh         $v1, 0x2C($s0)
            }
            L_Done:
            c.RA = a.ReadU32(c.SP + 36); //lw         $ra, 0x24($sp)
            c.S0 = a.ReadU32(c.SP + 32); //lw         $s0, 0x20($sp)
            c.SP = c.SP + 40;
        }
    }
}
