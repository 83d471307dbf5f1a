namespace Recompiled {
    using System;
    using System.Runtime.CompilerServices;
    using ZalriVel.Runtime;
    using ZalriVel.Runtime.Context;
    using ZalriVel.Runtime.Dispatch;
    using ZalriVel.Runtime.Memory;

    public static partial class SoTN_bo4 {
        /// <summary>
        /// Runs one frame of a floating damage number. The entity is in A0 and stays in S0. The
        /// 16-bit step at 0x2C selects the phase: 0 allocates and lays out the digit records, 1
        /// animates them, and any other value returns at once. The value at 0x30 carries the amount
        /// in its low 14 bits and two mode bits, 0x4000 and 0x8000.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityDamageDisplay_bo4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // addiu      $sp, $sp, -0x20
            c.SP = c.SP - 32u;
            // S0, S1, S2 and RA are saved here and restored only at L13. Every path must leave
            // through L13 so the 32-byte frame is popped.
            mem.WriteU32((uint)(c.SP + 0x10u), c.S0);
            // or         $s0, $a0, $zero
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 0x1cu), c.RA);
            mem.WriteU32((uint)(c.SP + 0x18u), c.S2);
            mem.WriteU32((uint)(c.SP + 0x14u), c.S1);
            // lhu        $v0, 0x88($s0)                      # 00000088
            c.V0 = mem.ReadU16((uint)(c.S0 + 0x88u));
            // When 0x88 is nonzero, the position words at 0x0 and 0x4 are reloaded each frame from
            // the words at 0x800733D8 and 0x800733DC. Adding 0xFFF00000 lowers the upper half-word
            // of the second word by 16 and leaves its lower half unchanged.
            if (c.V0 == 0u) {
                // lui        $v1, 0xFFF0
                c.V1 = 4293918720u;
            } else { 
                // lui        $v1, 0xFFF0
                c.V1 = 4293918720u;
                // lui        $v0, 0x8007
                c.V0 = 2147942400u;
                // lw         $v0, 0x33D8($v0)                    # 800733D8
                c.V0 = mem.ReadU32((uint)(c.V0 + 0x33D8u));
                // sw         $v0, 0x0($s0)                       # 00000000
                mem.WriteU32((uint)(c.S0 + 0x0u), c.V0);
                // lui        $v0, 0x8007
                c.V0 = 2147942400u;
                // lw         $v0, 0x33DC($v0)                    # 800733DC
                c.V0 = mem.ReadU32((uint)(c.V0 + 0x33DCu));
                // addu       $v0, $v0, $v1
                c.V0 = c.V0 + c.V1;
                // sw         $v0, 0x4($s0)                       # 00000004
                mem.WriteU32((uint)(c.S0 + 0x4u), c.V0);
            }
            // lhu        $v1, 0x2C($s0)                      # 0000002C
            c.V1 = mem.ReadU16((uint)(c.S0 + 0x2Cu));
            // Step 0 falls through to the setup below. Step 1 jumps to the countdown at L7. Any
            // other step goes straight to the epilogue.
            if (c.V1 == 0u) {
                // addiu      $v0, $zero, 0x1
                c.V0 = 1u;
            } else { 
                // addiu      $v0, $zero, 0x1
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    // ori        $v0, $zero, 0xFFFF
                    c.V0 = 65535u;
                    goto L7;
                }
                // ori        $v0, $zero, 0xFFFF
                c.V0 = 65535u;
                goto L13;
            }

            // lhu        $v1, 0x2E($s0)                      # 0000002E
            c.V1 = mem.ReadU16((uint)(c.S0 + 0x2Eu));
            // addiu      $v0, $zero, 0x9
            c.V0 = 9u;
            // Substep 0x2E reaches 9 only after the allocation at L2 has come back zero on nine
            // frames in a row. The entity is then handed to the same routine used when the
            // countdown ends.
            if (c.V1 == c.V0) {
                goto L8;
            }
            // lhu        $s1, 0x30($s0)                      # 00000030
            c.S1 = mem.ReadU16((uint)(c.S0 + 0x30u));
            // Initialisation runs only on substep 0. Later substeps only retry the allocation at
            // L2. S2 is set on both branches because L2 and the record loop read 0x7E through it.
            if (c.V1 != 0u) {
                // addiu      $s2, $s0, 0x7E
                c.S2 = c.S0 + 0x7Eu;
            } else { 
                // addiu      $s2, $s0, 0x7E
                c.S2 = c.S0 + 0x7Eu;
                // lui        $a0, 0x8018
                c.A0 = 2149056512u;
                // addiu      $a0, $a0, 0x404
                c.A0 = c.A0 + 1028u;
                // RA is loaded with the address after the call, as a jal would leave it. S0 and S1
                // are read again after the call, relying on the MIPS callee-saved registers.
                c.RA = 2149285792u;
                InitializeEntity_bo4(c, m);
                // andi       $v1, $s1, 0xFFFF                    # 0000FFFF
                c.V1 = c.S1 & 65535u;
                // ori        $v0, $zero, 0xC000
                c.V0 = 49152u;
                // An exact value of 0xC000 (both mode bits, amount 0) skips the digit split. It
                // only adds one to the record count at 0x7C.
                if (c.V1 == c.V0) {
                    // sh         $zero, 0x2C($s0)                    # 0000002C
                    mem.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)(0));
                } else { 
                    // sh         $zero, 0x2C($s0)                    # 0000002C
                    mem.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)(0));
                    // lui        $v0, 0x1062
                    c.V0 = 274857984u;
                    // ori        $v0, $v0, 0x4DD3
                    c.V0 = c.V0 | 19923u;
                    // andi       $a2, $s1, 0x3FFF                    # 00003FFF
                    c.A2 = c.S1 & 16383u;
                    // multu      $a2, $v0
                    var dm0 = (ulong)c.A2 * (ulong)c.V0;
                    // HI and LO are both written because multu sets both; only HI is read.
                    c.LO = (uint)dm0;
                    c.HI = (uint)(dm0 >> 32);
                    // mfhi       $v0
                    c.V0 = c.HI;
                    // srl        $a0, $v0, 6
                    c.A0 = c.V0 >> 6;
                    // andi       $a1, $a0, 0xFFFF                    # 0000FFFF
                    c.A1 = c.A0 & 65535u;
                    // Multiplying by 0x10624DD3, keeping HI and shifting right by 6 is a division
                    // by 1000 for these 14-bit amounts. For example, 1205 gives 1 and leaves 205
                    // in T0. A nonzero thousands digit adds one to both counters: 0x7C (records to
                    // request) and 0x7E (digits shown).
                    if (c.A1 == 0u) {
                        // sll        $v0, $a1, 5
                        c.V0 = c.A1 << 5;
                    } else { 
                        // sll        $v0, $a1, 5
                        c.V0 = c.A1 << 5;
                        // lhu        $v0, 0x7C($s0)                      # 0000007C
                        c.V0 = mem.ReadU16((uint)(c.S0 + 0x7Cu));
                        // lhu        $v1, 0x7E($s0)                      # 0000007E
                        c.V1 = mem.ReadU16((uint)(c.S0 + 0x7Eu));
                        // addiu      $v0, $v0, 0x1
                        c.V0 = c.V0 + 1u;
                        // addiu      $v1, $v1, 0x1
                        c.V1 = c.V1 + 1u;
                        // sh         $v0, 0x7C($s0)                      # 0000007C
                        mem.WriteU16((uint)(c.S0 + 0x7Cu), (ushort)(c.V0));
                        // sh         $v1, 0x7E($s0)                      # 0000007E
                        mem.WriteU16((uint)(c.S0 + 0x7Eu), (ushort)(c.V1));
                        // sll        $v0, $a1, 5
                        c.V0 = c.A1 << 5;
                    }
                    // subu       $v0, $v0, $a1
                    c.V0 = c.V0 - c.A1;
                    // sll        $v0, $v0, 2
                    c.V0 = c.V0 << 2;
                    // addu       $v0, $v0, $a1
                    c.V0 = c.V0 + c.A1;
                    // sll        $v0, $v0, 3
                    c.V0 = c.V0 << 3;
                    // subu       $t0, $a2, $v0
                    c.T0 = c.A2 - c.V0;
                    // lui        $v1, 0x51EB
                    c.V1 = 1374355456u;
                    // ori        $v1, $v1, 0x851F
                    c.V1 = c.V1 | 34079u;
                    // andi       $v0, $t0, 0xFFFF                    # 0000FFFF
                    c.V0 = c.T0 & 65535u;
                    // multu      $v0, $v1
                    var dm1 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)dm1;
                    c.HI = (uint)(dm1 >> 32);
                    // sb         $a0, 0x80($s0)                      # 00000080
                    mem.WriteU8((uint)(c.S0 + 0x80u), (byte)(c.A0));
                    // mfhi       $v0
                    c.V0 = c.HI;
                    // srl        $a0, $v0, 5
                    c.A0 = c.V0 >> 5;
                    // andi       $v0, $a0, 0xFFFF                    # 0000FFFF
                    c.V0 = c.A0 & 65535u;
                    // The HI-by-0x51EB851F then >>5 is a division by 100, so 205 gives 2. A zero
                    // hundreds digit is counted only if a higher digit was already counted (0x7E
                    // nonzero), which suppresses leading zeros.
                    if (c.V0 == 0u) {
                        // lhu        $v0, 0x7E($s0)                      # 0000007E
                        c.V0 = mem.ReadU16((uint)(c.S0 + 0x7Eu));
                        if (c.V0 == 0u) {
                            // andi       $v1, $a0, 0xFFFF                    # 0000FFFF
                            c.V1 = c.A0 & 65535u;
                            // Skips the counting and goes straight to removing the hundreds from
                            // T0. 25×4 = 100, so T0 becomes 205 − 200 = 5.
                            goto L0;
                        }
                        // andi       $v1, $a0, 0xFFFF                    # 0000FFFF
                        c.V1 = c.A0 & 65535u;
                    }

                    // lhu        $v0, 0x7C($s0)                      # 0000007C
                    c.V0 = mem.ReadU16((uint)(c.S0 + 0x7Cu));
                    // lhu        $v1, 0x7E($s0)                      # 0000007E
                    c.V1 = mem.ReadU16((uint)(c.S0 + 0x7Eu));
                    // addiu      $v0, $v0, 0x1
                    c.V0 = c.V0 + 1u;
                    // addiu      $v1, $v1, 0x1
                    c.V1 = c.V1 + 1u;
                    // sh         $v0, 0x7C($s0)                      # 0000007C
                    mem.WriteU16((uint)(c.S0 + 0x7Cu), (ushort)(c.V0));
                    // sh         $v1, 0x7E($s0)                      # 0000007E
                    mem.WriteU16((uint)(c.S0 + 0x7Eu), (ushort)(c.V1));
                    // andi       $v1, $a0, 0xFFFF                    # 0000FFFF
                    c.V1 = c.A0 & 65535u;
                    L0: ;
                    // sll        $v0, $v1, 1
                    c.V0 = c.V1 << 1;
                    // addu       $v0, $v0, $v1
                    c.V0 = c.V0 + c.V1;
                    // sll        $v0, $v0, 3
                    c.V0 = c.V0 << 3;
                    // addu       $v0, $v0, $v1
                    c.V0 = c.V0 + c.V1;
                    // sll        $v0, $v0, 2
                    c.V0 = c.V0 << 2;
                    // subu       $t0, $t0, $v0
                    c.T0 = c.T0 - c.V0;
                    // lui        $v1, 0xCCCC
                    c.V1 = 3435921408u;
                    // ori        $v1, $v1, 0xCCCD
                    c.V1 = c.V1 | 52429u;
                    // andi       $v0, $t0, 0xFFFF                    # 0000FFFF
                    c.V0 = c.T0 & 65535u;
                    // multu      $v0, $v1
                    var dm2 = (ulong)c.V0 * (ulong)c.V1;
                    c.LO = (uint)dm2;
                    c.HI = (uint)(dm2 >> 32);
                    // sb         $a0, 0x81($s0)                      # 00000081
                    mem.WriteU8((uint)(c.S0 + 0x81u), (byte)(c.A0));
                    // mfhi       $v0
                    c.V0 = c.HI;
                    // srl        $a0, $v0, 3
                    c.A0 = c.V0 >> 3;
                    // andi       $v0, $a0, 0xFFFF                    # 0000FFFF
                    c.V0 = c.A0 & 65535u;
                    // The HI-by-0xCCCCCCCD then >>3 is a division by 10. A zero tens digit is
                    // again skipped only while no digit has been counted. For 1205 the tens digit
                    // is 0, but 0x7E is already 2, so it counts.
                    if (c.V0 == 0u) {
                        // lhu        $v0, 0x0($s2)                       # 00000000
                        c.V0 = mem.ReadU16((uint)(c.S2 + 0x0u));
                        if (c.V0 == 0u) {
                            goto L1;
                        }
                    }

                    // lhu        $v0, 0x7C($s0)                      # 0000007C
                    c.V0 = mem.ReadU16((uint)(c.S0 + 0x7Cu));
                    // addiu      $v0, $v0, 0x1
                    c.V0 = c.V0 + 1u;
                    // sh         $v0, 0x7C($s0)                      # 0000007C
                    mem.WriteU16((uint)(c.S0 + 0x7Cu), (ushort)(c.V0));
                    // lhu        $v0, 0x0($s2)                       # 00000000
                    c.V0 = mem.ReadU16((uint)(c.S2 + 0x0u));
                    // addiu      $v0, $v0, 0x1
                    c.V0 = c.V0 + 1u;
                    // sh         $v0, 0x0($s2)                       # 00000000
                    mem.WriteU16((uint)(c.S2 + 0x0u), (ushort)(c.V0));
                    // The ones digit is always counted, so any amount shows at least one digit.
                    // For 1205 the bytes 0x80..0x83 become 1, 2, 0, 5 and 0x7E grows by 4. For 42
                    // only tens and ones count, so 0x7E grows by 2.
                    L1: ;
                    // lhu        $v0, 0x7C($s0)                      # 0000007C
                    c.V0 = mem.ReadU16((uint)(c.S0 + 0x7Cu));
                    // andi       $v1, $a0, 0xFFFF                    # 0000FFFF
                    c.V1 = c.A0 & 65535u;
                    // sb         $a0, 0x82($s0)                      # 00000082
                    mem.WriteU8((uint)(c.S0 + 0x82u), (byte)(c.A0));
                    // addiu      $v0, $v0, 0x1
                    c.V0 = c.V0 + 1u;
                    // sh         $v0, 0x7C($s0)                      # 0000007C
                    mem.WriteU16((uint)(c.S0 + 0x7Cu), (ushort)(c.V0));
                    // sll        $v0, $v1, 2
                    c.V0 = c.V1 << 2;
                    // addu       $v0, $v0, $v1
                    c.V0 = c.V0 + c.V1;
                    // sll        $v0, $v0, 1
                    c.V0 = c.V0 << 1;
                    // subu       $t0, $t0, $v0
                    c.T0 = c.T0 - c.V0;
                    // lhu        $v1, 0x0($s2)                       # 00000000
                    c.V1 = mem.ReadU16((uint)(c.S2 + 0x0u));
                    // andi       $v0, $s1, 0x4000                    # 00004000
                    c.V0 = c.S1 & 16384u;
                    // addiu      $v1, $v1, 0x1
                    c.V1 = c.V1 + 1u;
                    // sh         $v1, 0x0($s2)                       # 00000000
                    mem.WriteU16((uint)(c.S2 + 0x0u), (ushort)(c.V1));
                    // With 0x4000 set, one more record is requested on top of the digits, for the
                    // leading glyph the record loop writes.
                    if (c.V0 == 0u) {
                        // sb         $t0, 0x83($s0)                      # 00000083
                        mem.WriteU8((uint)(c.S0 + 0x83u), (byte)(c.T0));
                        goto L2;
                    }
                    // sb         $t0, 0x83($s0)                      # 00000083
                    mem.WriteU8((uint)(c.S0 + 0x83u), (byte)(c.T0));
                }
                // lhu        $v0, 0x7C($s0)                      # 0000007C
                c.V0 = mem.ReadU16((uint)(c.S0 + 0x7Cu));
                // addiu      $v0, $v0, 0x1
                c.V0 = c.V0 + 1u;
                // sh         $v0, 0x7C($s0)                      # 0000007C
                mem.WriteU16((uint)(c.S0 + 0x7Cu), (ushort)(c.V0));
            }
            // Calls through the function pointer at 0x8003C7B8 with A0 = 4 and A1 = the record
            // count at 0x7C. The result is sign-extended from 16 bits. Zero means nothing was
            // allocated: the entity stays in step 0 and only 0x2E is bumped.
            L2: ;
            // lui        $v0, 0x8004
            c.V0 = 2147745792u;
            // lw         $v0, -0x3848($v0)                   # 8003C7B8
            c.V0 = mem.ReadU32((uint)(c.V0 + 0xFFFFC7B8u));
            // lhu        $a1, 0x7C($s0)                      # 0000007C
            c.A1 = mem.ReadU16((uint)(c.S0 + 0x7Cu));
            // addiu      $a0, $zero, 0x4
            c.A0 = 4u;
            c.RA = 2149286184u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // sll        $v0, $v0, 16
            c.V0 = c.V0 << 16;
            // sra        $a0, $v0, 16
            c.A0 = (uint)((int)c.V0 >> 16);
            // A nonzero result is a record index, kept at 0x64 so step 1 can find the chain again.
            // Records are 52 bytes from 0x80086FEC; index 2 gives 0x80087054. Bit 0x800000 is set
            // in the word at 0x34.
            if (c.A0 == 0u) {
                // sll        $v0, $a0, 1
                c.V0 = c.A0 << 1;
            } else { 
                // sll        $v0, $a0, 1
                c.V0 = c.A0 << 1;
                // addu       $v0, $v0, $a0
                c.V0 = c.V0 + c.A0;
                // sll        $v0, $v0, 2
                c.V0 = c.V0 << 2;
                // addu       $v0, $v0, $a0
                c.V0 = c.V0 + c.A0;
                // sll        $v0, $v0, 2
                c.V0 = c.V0 << 2;
                // lui        $v1, 0x8008
                c.V1 = 2148007936u;
                // addiu      $v1, $v1, 0x6FEC
                c.V1 = c.V1 + 28652u;
                // addu       $a3, $v0, $v1
                c.A3 = c.V0 + c.V1;
                // addu       $t2, $zero, $zero
                c.T2 = 0u;
                // lw         $v0, 0x34($s0)                      # 00000034
                c.V0 = mem.ReadU32((uint)(c.S0 + 0x34u));
                // lui        $v1, 0x80
                c.V1 = 8388608u;
                // sw         $a0, 0x64($s0)                      # 00000064
                mem.WriteU32((uint)(c.S0 + 0x64u), c.A0);
                // addiu      $a0, $zero, 0x4
                c.A0 = 4u;
                // or         $v0, $v0, $v1
                c.V0 = c.V0 | c.V1;
                // sw         $v0, 0x34($s0)                      # 00000034
                mem.WriteU32((uint)(c.S0 + 0x34u), c.V0);
                // lhu        $v1, 0x0($s2)                       # 00000000
                c.V1 = mem.ReadU16((uint)(c.S2 + 0x0u));
                // lhu        $v0, 0x0($s2)                       # 00000000
                c.V0 = mem.ReadU16((uint)(c.S2 + 0x0u));
                // subu       $a0, $a0, $v1
                c.A0 = c.A0 - c.V1;
                // sll        $v0, $v0, 1
                c.V0 = c.V0 << 1;
                // T0 is the x offset of the first digit, −2 × digit count, advancing 4 per digit.
                // A0 = 4 − digit count is the first digit byte to read, so two digits start at
                // 0x82.
                if (c.A3 == 0u) {
                    // subu       $t0, $zero, $v0
                    c.T0 = 0u - c.V0;
                } else { 
                    // subu       $t0, $zero, $v0
                    c.T0 = 0u - c.V0;
                    // andi       $t5, $s1, 0xC000                    # 0000C000
                    c.T5 = c.S1 & 49152u;
                    // addiu      $t1, $zero, 0x4A
                    c.T1 = 74u;
                    // addiu      $a2, $zero, 0x52
                    c.A2 = 82u;
                    // addiu      $t3, $zero, 0x5
                    c.T3 = 5u;
                    // addiu      $t4, $zero, -0x10
                    c.T4 = 4294967280u;
                    // andi       $v1, $s1, 0x4000                    # 00004000
                    c.V1 = c.S1 & 16384u;
                    // andi       $v0, $t2, 0xFFFF                    # 0000FFFF
                    c.V0 = c.T2 & 65535u;
                    // Each pass handles one record and follows the link word at offset 0. T2
                    // counts passes so the first record can be treated differently.
                    while (true) {
                    // The loop length depends on a link chain in memory, so the runtime gets a
                    // chance to deliver interrupts on every pass.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if (c.V0 != 0u) {
                        // ori        $v0, $zero, 0xC000
                        c.V0 = 49152u;
                    } else { 
                        // ori        $v0, $zero, 0xC000
                        c.V0 = 49152u;
                        // When both mode bits are set, the first record gets the fixed
                        // 0x43/0x59/0x4A/0x52 byte values, size 11 by 5 and offset (0, −16). It
                        // then skips the digit code.
                        if (c.T5 != c.V0) {
                            // addiu      $t2, $t2, 0x1
                            c.T2 = c.T2 + 1u;
                        } else { 
                            // addiu      $t2, $t2, 0x1
                            c.T2 = c.T2 + 1u;
                            // addiu      $v0, $zero, 0x43
                            c.V0 = 67u;
                            // sb         $v0, 0x24($a3)                      # 00000024
                            mem.WriteU8((uint)(c.A3 + 0x24u), (byte)(c.V0));
                            // sb         $v0, 0xC($a3)                       # 0000000C
                            mem.WriteU8((uint)(c.A3 + 0xCu), (byte)(c.V0));
                            // addiu      $v0, $zero, 0x59
                            c.V0 = 89u;
                            // sb         $v0, 0x30($a3)                      # 00000030
                            mem.WriteU8((uint)(c.A3 + 0x30u), (byte)(c.V0));
                            // sb         $v0, 0x18($a3)                      # 00000018
                            mem.WriteU8((uint)(c.A3 + 0x18u), (byte)(c.V0));
                            // addiu      $v0, $zero, 0xB
                            c.V0 = 11u;
                            // sb         $t1, 0x19($a3)                      # 00000019
                            mem.WriteU8((uint)(c.A3 + 0x19u), (byte)(c.T1));
                            // sb         $t1, 0xD($a3)                       # 0000000D
                            mem.WriteU8((uint)(c.A3 + 0xDu), (byte)(c.T1));
                            // sb         $a2, 0x31($a3)                      # 00000031
                            mem.WriteU8((uint)(c.A3 + 0x31u), (byte)(c.A2));
                            // sb         $a2, 0x25($a3)                      # 00000025
                            mem.WriteU8((uint)(c.A3 + 0x25u), (byte)(c.A2));
                            // sh         $v0, 0x1C($a3)                      # 0000001C
                            mem.WriteU16((uint)(c.A3 + 0x1Cu), (ushort)(c.V0));
                            // sh         $t3, 0x1E($a3)                      # 0000001E
                            mem.WriteU16((uint)(c.A3 + 0x1Eu), (ushort)(c.T3));
                            // sh         $zero, 0x10($a3)                    # 00000010
                            mem.WriteU16((uint)(c.A3 + 0x10u), (ushort)(0));
                            // sh         $t4, 0x12($a3)                      # 00000012
                            mem.WriteU16((uint)(c.A3 + 0x12u), (ushort)(c.T4));
                            // L5 writes the fields common to every record and then advances to the
                            // next link.
                            goto L5;
                        }
                        // With neither mode bit set there is no leading glyph. The jump to L6 does
                        // not advance A3, so the same record is reused for the first digit on the
                        // next pass (T2 is now 1).
                        if (c.V1 == 0u) {
                            // addiu      $v0, $zero, 0x20
                            c.V0 = 32u;
                            goto L6;
                        }
                        // addiu      $v0, $zero, 0x20
                        c.V0 = 32u;
                        // sb         $v0, 0x24($a3)                      # 00000024
                        mem.WriteU8((uint)(c.A3 + 0x24u), (byte)(c.V0));
                        // sb         $v0, 0xC($a3)                       # 0000000C
                        mem.WriteU8((uint)(c.A3 + 0xCu), (byte)(c.V0));
                        // addiu      $v0, $zero, 0x42
                        c.V0 = 66u;
                        // sb         $v0, 0x30($a3)                      # 00000030
                        mem.WriteU8((uint)(c.A3 + 0x30u), (byte)(c.V0));
                        // sb         $v0, 0x18($a3)                      # 00000018
                        mem.WriteU8((uint)(c.A3 + 0x18u), (byte)(c.V0));
                        // addiu      $v0, $zero, 0x11
                        c.V0 = 17u;
                        // sh         $v0, 0x1C($a3)                      # 0000001C
                        mem.WriteU16((uint)(c.A3 + 0x1Cu), (ushort)(c.V0));
                        // addiu      $v0, $zero, -0x18
                        c.V0 = 4294967272u;
                        // sb         $t1, 0x19($a3)                      # 00000019
                        mem.WriteU8((uint)(c.A3 + 0x19u), (byte)(c.T1));
                        // sb         $t1, 0xD($a3)                       # 0000000D
                        mem.WriteU8((uint)(c.A3 + 0xDu), (byte)(c.T1));
                        // sb         $a2, 0x31($a3)                      # 00000031
                        mem.WriteU8((uint)(c.A3 + 0x31u), (byte)(c.A2));
                        // sb         $a2, 0x25($a3)                      # 00000025
                        mem.WriteU8((uint)(c.A3 + 0x25u), (byte)(c.A2));
                        // sh         $t3, 0x1E($a3)                      # 0000001E
                        mem.WriteU16((uint)(c.A3 + 0x1Eu), (ushort)(c.T3));
                        // sh         $zero, 0x10($a3)                    # 00000010
                        mem.WriteU16((uint)(c.A3 + 0x10u), (ushort)(0));
                        // sh         $v0, 0x12($a3)                      # 00000012
                        mem.WriteU16((uint)(c.A3 + 0x12u), (ushort)(c.V0));
                        // With only 0x4000, the first record gets size 17 by 5 and offset (0,
                        // −24).
                        goto L5;
                    }

                    // sh         $t0, 0x10($a3)                      # 00000010
                    mem.WriteU16((uint)(c.A3 + 0x10u), (ushort)(c.T0));
                    // Digit records are 3 by 5 when 0x4000 is set, otherwise 23 by 0. Either way
                    // they sit at the running x offset T0 and y −16.
                    if (c.V1 == 0u) {
                        // sh         $t4, 0x12($a3)                      # 00000012
                        mem.WriteU16((uint)(c.A3 + 0x12u), (ushort)(c.T4));
                    } else { 
                        // sh         $t4, 0x12($a3)                      # 00000012
                        mem.WriteU16((uint)(c.A3 + 0x12u), (ushort)(c.T4));
                        // addiu      $v0, $zero, 0x3
                        c.V0 = 3u;
                        // sh         $v0, 0x1C($a3)                      # 0000001C
                        mem.WriteU16((uint)(c.A3 + 0x1Cu), (ushort)(c.V0));
                        // sh         $t3, 0x1E($a3)                      # 0000001E
                        mem.WriteU16((uint)(c.A3 + 0x1Eu), (ushort)(c.T3));
                        goto L3;
                    }
                    // addiu      $v0, $zero, 0x17
                    c.V0 = 23u;
                    // sh         $v0, 0x1C($a3)                      # 0000001C
                    mem.WriteU16((uint)(c.A3 + 0x1Cu), (ushort)(c.V0));
                    // sh         $zero, 0x1E($a3)                    # 0000001E
                    mem.WriteU16((uint)(c.A3 + 0x1Eu), (ushort)(0));
                    // The digit byte is read at S0 + 0x80 + A0. A0 advances by one per digit
                    // record, so digits are laid out from the most significant counted digit down
                    // to 0x83.
                    L3: ;
                    // andi       $v0, $a0, 0xFFFF                    # 0000FFFF
                    c.V0 = c.A0 & 65535u;
                    // addu       $v0, $s0, $v0
                    c.V0 = c.S0 + c.V0;
                    // lbu        $v0, 0x80($v0)                      # 00000080
                    c.V0 = mem.ReadU8((uint)(c.V0 + 0x80u));
                    // Digit d gets bytes 8d+0x18 and 8d+0x1E; 3 gives 0x30 and 0x36. Zero is not
                    // 0x18: it uses 0x68 and 0x6E, the values a digit of 10 would give.
                    if (c.V0 == 0u) {
                        // sll        $v0, $v0, 3
                        c.V0 = c.V0 << 3;
                    } else { 
                        // sll        $v0, $v0, 3
                        c.V0 = c.V0 << 3;
                        // addiu      $a1, $v0, 0x18
                        c.A1 = c.V0 + 24u;
                        // addiu      $v0, $v0, 0x1E
                        c.V0 = c.V0 + 30u;
                        // sb         $a1, 0x24($a3)                      # 00000024
                        mem.WriteU8((uint)(c.A3 + 0x24u), (byte)(c.A1));
                        // sb         $a1, 0xC($a3)                       # 0000000C
                        mem.WriteU8((uint)(c.A3 + 0xCu), (byte)(c.A1));
                        goto L4;
                    }
                    // addiu      $v0, $zero, 0x68
                    c.V0 = 104u;
                    // sb         $v0, 0x24($a3)                      # 00000024
                    mem.WriteU8((uint)(c.A3 + 0x24u), (byte)(c.V0));
                    // sb         $v0, 0xC($a3)                       # 0000000C
                    mem.WriteU8((uint)(c.A3 + 0xCu), (byte)(c.V0));
                    // addiu      $v0, $zero, 0x6E
                    c.V0 = 110u;
                    L4: ;
                    // sb         $v0, 0x30($a3)                      # 00000030
                    mem.WriteU8((uint)(c.A3 + 0x30u), (byte)(c.V0));
                    // sb         $v0, 0x18($a3)                      # 00000018
                    mem.WriteU8((uint)(c.A3 + 0x18u), (byte)(c.V0));
                    // addiu      $t0, $t0, 0x4
                    c.T0 = c.T0 + 4u;
                    // addiu      $a0, $a0, 0x1
                    c.A0 = c.A0 + 1u;
                    // addiu      $v0, $zero, 0x40
                    c.V0 = 64u;
                    // sb         $v0, 0x19($a3)                      # 00000019
                    mem.WriteU8((uint)(c.A3 + 0x19u), (byte)(c.V0));
                    // sb         $v0, 0xD($a3)                       # 0000000D
                    mem.WriteU8((uint)(c.A3 + 0xDu), (byte)(c.V0));
                    // addiu      $v0, $zero, 0x49
                    c.V0 = 73u;
                    // sb         $v0, 0x31($a3)                      # 00000031
                    mem.WriteU8((uint)(c.A3 + 0x31u), (byte)(c.V0));
                    // sb         $v0, 0x25($a3)                      # 00000025
                    mem.WriteU8((uint)(c.A3 + 0x25u), (byte)(c.V0));
                    // Every record passes through here, glyph or digit, so 0x1A, 0x26 and 0x32 are
                    // always set before the link is followed.
                    L5: ;
                    // addiu      $v0, $zero, 0x1A
                    c.V0 = 26u;
                    // sh         $v0, 0x1A($a3)                      # 0000001A
                    mem.WriteU16((uint)(c.A3 + 0x1Au), (ushort)(c.V0));
                    // addiu      $v0, $zero, 0x1F8
                    c.V0 = 504u;
                    // sh         $v0, 0x26($a3)                      # 00000026
                    mem.WriteU16((uint)(c.A3 + 0x26u), (ushort)(c.V0));
                    // addiu      $v0, $zero, 0x8
                    c.V0 = 8u;
                    // sh         $v0, 0x32($a3)                      # 00000032
                    mem.WriteU16((uint)(c.A3 + 0x32u), (ushort)(c.V0));
                    // lw         $a3, 0x0($a3)                       # 00000000
                    c.A3 = mem.ReadU32((uint)(c.A3 + 0x0u));
                    L6: ;
                    // A zero link word ends the chain. The first record is never tested here
                    // before its first write.
                    if (c.A3 == 0u) {
                        break;
                    }
                    // andi       $v0, $t2, 0xFFFF                    # 0000FFFF
                    c.V0 = c.T2 & 65535u;
                    }
                    // andi       $v0, $t2, 0xFFFF                    # 0000FFFF
                    c.V0 = c.T2 & 65535u;
                }
                // lhu        $v0, 0x2C($s0)                      # 0000002C
                c.V0 = mem.ReadU16((uint)(c.S0 + 0x2Cu));
                // addiu      $v1, $zero, 0x40
                c.V1 = 64u;
                // sh         $zero, 0x2E($s0)                    # 0000002E
                mem.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)(0));
                // sh         $v1, 0x84($s0)                      # 00000084
                mem.WriteU16((uint)(c.S0 + 0x84u), (ushort)(c.V1));
                // addiu      $v0, $v0, 0x1
                c.V0 = c.V0 + 1u;
                // sh         $v0, 0x2C($s0)                      # 0000002C
                mem.WriteU16((uint)(c.S0 + 0x2Cu), (ushort)(c.V0));
            }

            // lhu        $v0, 0x2E($s0)                      # 0000002E
            c.V0 = mem.ReadU16((uint)(c.S0 + 0x2Eu));
            // addiu      $v0, $v0, 0x1
            c.V0 = c.V0 + 1u;
            // sh         $v0, 0x2E($s0)                      # 0000002E
            mem.WriteU16((uint)(c.S0 + 0x2Eu), (ushort)(c.V0));
            goto L13;

            // Step 1 adds 0xFFFF to the 16-bit countdown, which decrements it by one per frame. It
            // reaches 0 on the 64th frame.
            L7: ;
            // lhu        $v1, 0x84($s0)                      # 00000084
            c.V1 = mem.ReadU16((uint)(c.S0 + 0x84u));
            // addu       $a0, $v1, $v0
            c.A0 = c.V1 + c.V0;
            c.V0 = c.A0;
            // sh         $v0, 0x84($s0)                      # 00000084
            mem.WriteU16((uint)(c.S0 + 0x84u), (ushort)(c.V0));
            // andi       $v0, $v0, 0xFFFF                    # 0000FFFF
            c.V0 = c.V0 & 65535u;
            // On zero the entity is passed in A0 to the routine at 0x80183ED4 and this frame does
            // nothing else.
            if (c.V0 != 0u) {
                goto L9;
            }
            L8: ;
            // or         $a0, $s0, $zero
            c.A0 = c.S0;
            c.RA = 2149286724u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149293524u);
            goto L13;

            // Recomputes the chain head from the index kept at 0x64, using the same 52-byte stride
            // as the setup.
            L9: ;
            // lw         $v1, 0x64($s0)                      # 00000064
            c.V1 = mem.ReadU32((uint)(c.S0 + 0x64u));
            // sll        $v0, $v1, 1
            c.V0 = c.V1 << 1;
            // addu       $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sll        $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // addu       $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sll        $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // lui        $v1, 0x8008
            c.V1 = 2148007936u;
            // addiu      $v1, $v1, 0x6FEC
            c.V1 = c.V1 + 28652u;
            // addu       $a3, $v0, $v1
            c.A3 = c.V0 + c.V1;
            // lhu        $v1, 0x30($s0)                      # 00000030
            c.V1 = mem.ReadU16((uint)(c.S0 + 0x30u));
            // andi       $v0, $a0, 0x1
            c.V0 = c.A0 & 1u;
            // srl        $v1, $v1, 13
            c.V1 = c.V1 >> 13;
            // andi       $v1, $v1, 0x6
            c.V1 = c.V1 & 6u;
            // or         $v0, $v1, $v0
            c.V0 = c.V1 | c.V0;
            // sll        $v0, $v0, 1
            c.V0 = c.V0 << 1;
            // lui        $at, 0x8018
            c.At = 2149056512u;
            // addu       $at, $at, $v0
            c.At += c.V0;
            // lhu        $t0, 0xA8C($at)                     # 80180A8C
            c.T0 = mem.ReadU16((uint)(c.At + 0xA8Cu));
            // Mode values 0 (no bits) and 4 (0x8000 only) take the second loop. Values 2 and 6,
            // both with 0x4000 set, take the first loop.
            if (c.V1 == 0u) {
                // addiu      $v0, $zero, 0x4
                c.V0 = 4u;
            } else { 
                // addiu      $v0, $zero, 0x4
                c.V0 = 4u;
                if (c.V1 != c.V0) {
                    if (c.A3 != 0u) {
                        // ori        $t1, $zero, 0xFFFF
                        c.T1 = 65535u;
                        // The link chain has no length limit in this code, so interrupts are
                        // polled on every record.
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // lhu        $v1, 0x84($s0)                      # 00000084
                            c.V1 = mem.ReadU16((uint)(c.S0 + 0x84u));
                            // sltiu      $v0, $v1, 0x3C
                            c.V0 = (uint)(c.V1 < 60u ? 1 : 0);
                            // While the countdown is 60..63 each record grows by one in both size
                            // fields. While it is 56..59 it shrinks by one (adding 0xFFFF). After
                            // those eight frames the size is back where it started.
                            if (c.V0 != 0u) {
                                // sltiu      $v0, $v1, 0x38
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                            } else { 
                                // sltiu      $v0, $v1, 0x38
                                c.V0 = (uint)(c.V1 < 56u ? 1 : 0);
                                // lhu        $v0, 0x1C($a3)                      # 0000001C
                                c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Cu));
                                // lhu        $v1, 0x1E($a3)                      # 0000001E
                                c.V1 = mem.ReadU16((uint)(c.A3 + 0x1Eu));
                                // addiu      $v0, $v0, 0x1
                                c.V0 = c.V0 + 1u;
                                // addiu      $v1, $v1, 0x1
                                c.V1 = c.V1 + 1u;
                                goto L10;
                            }
                            if (c.V0 != 0u) {
                                goto L11;
                            }
                            // lhu        $v0, 0x1C($a3)                      # 0000001C
                            c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Cu));
                            // lhu        $v1, 0x1E($a3)                      # 0000001E
                            c.V1 = mem.ReadU16((uint)(c.A3 + 0x1Eu));
                            // addu       $v0, $v0, $t1
                            c.V0 = c.V0 + c.T1;
                            // addu       $v1, $v1, $t1
                            c.V1 = c.V1 + c.T1;
                            L10: ;
                            // sh         $v0, 0x1C($a3)                      # 0000001C
                            mem.WriteU16((uint)(c.A3 + 0x1Cu), (ushort)(c.V0));
                            // sh         $v1, 0x1E($a3)                      # 0000001E
                            mem.WriteU16((uint)(c.A3 + 0x1Eu), (ushort)(c.V1));
                            // Writes four corners from the entity position (0x2, 0x6) plus the
                            // record offset (0x10, 0x12), ± the half sizes at 0x1C and 0x1E. Left
                            // x goes to 0x8/0x20, right x to 0x14/0x2C, top y to 0xA/0x16 and
                            // bottom y to 0x22/0x2E.
                            L11: ;
                            // lhu        $v1, 0x2($s0)                       # 00000002
                            c.V1 = mem.ReadU16((uint)(c.S0 + 0x2u));
                            // lhu        $a2, 0x6($s0)                       # 00000006
                            c.A2 = mem.ReadU16((uint)(c.S0 + 0x6u));
                            // lhu        $v0, 0x10($a3)                      # 00000010
                            c.V0 = mem.ReadU16((uint)(c.A3 + 0x10u));
                            // lhu        $a1, 0x1C($a3)                      # 0000001C
                            c.A1 = mem.ReadU16((uint)(c.A3 + 0x1Cu));
                            // lhu        $a0, 0x1C($a3)                      # 0000001C
                            c.A0 = mem.ReadU16((uint)(c.A3 + 0x1Cu));
                            // addu       $v1, $v1, $v0
                            c.V1 = c.V1 + c.V0;
                            // subu       $a1, $v1, $a1
                            c.A1 = c.V1 - c.A1;
                            // addu       $a0, $a0, $v1
                            c.A0 = c.A0 + c.V1;
                            // lhu        $v0, 0x12($a3)                      # 00000012
                            c.V0 = mem.ReadU16((uint)(c.A3 + 0x12u));
                            // lhu        $v1, 0x1E($a3)                      # 0000001E
                            c.V1 = mem.ReadU16((uint)(c.A3 + 0x1Eu));
                            // sh         $t0, 0xE($a3)                       # 0000000E
                            mem.WriteU16((uint)(c.A3 + 0xEu), (ushort)(c.T0));
                            // sh         $a1, 0x20($a3)                      # 00000020
                            mem.WriteU16((uint)(c.A3 + 0x20u), (ushort)(c.A1));
                            // sh         $a1, 0x8($a3)                       # 00000008
                            mem.WriteU16((uint)(c.A3 + 0x8u), (ushort)(c.A1));
                            // sh         $a0, 0x2C($a3)                      # 0000002C
                            mem.WriteU16((uint)(c.A3 + 0x2Cu), (ushort)(c.A0));
                            // sh         $a0, 0x14($a3)                      # 00000014
                            mem.WriteU16((uint)(c.A3 + 0x14u), (ushort)(c.A0));
                            // addu       $a2, $a2, $v0
                            c.A2 = c.A2 + c.V0;
                            // lhu        $v0, 0x1E($a3)                      # 0000001E
                            c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Eu));
                            // addu       $v1, $v1, $a2
                            c.V1 = c.V1 + c.A2;
                            // sh         $v1, 0x2E($a3)                      # 0000002E
                            mem.WriteU16((uint)(c.A3 + 0x2Eu), (ushort)(c.V1));
                            // sh         $v1, 0x22($a3)                      # 00000022
                            mem.WriteU16((uint)(c.A3 + 0x22u), (ushort)(c.V1));
                            // subu       $v0, $a2, $v0
                            c.V0 = c.A2 - c.V0;
                            // sh         $v0, 0x16($a3)                      # 00000016
                            mem.WriteU16((uint)(c.A3 + 0x16u), (ushort)(c.V0));
                            // sh         $v0, 0xA($a3)                       # 0000000A
                            mem.WriteU16((uint)(c.A3 + 0xAu), (ushort)(c.V0));
                            // lhu        $v0, 0x84($s0)                      # 00000084
                            c.V0 = mem.ReadU16((uint)(c.S0 + 0x84u));
                            // sltiu      $v0, $v0, 0x6
                            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                            // 0x32 is 2 while the countdown is 6 or more and 19 for its last five
                            // frames.
                            if (c.V0 != 0u) {
                                // addiu      $v0, $zero, 0x13
                                c.V0 = 19u;
                            } else { 
                                // addiu      $v0, $zero, 0x13
                                c.V0 = 19u;
                                // addiu      $v0, $zero, 0x2
                                c.V0 = 2u;
                            }
                            // sh         $v0, 0x32($a3)                      # 00000032
                            mem.WriteU16((uint)(c.A3 + 0x32u), (ushort)(c.V0));
                            // lw         $a3, 0x0($a3)                       # 00000000
                            c.A3 = mem.ReadU32((uint)(c.A3 + 0x0u));
                        } while (c.A3 != 0u);
                    }
                    // lhu        $v0, 0x88($s0)                      # 00000088
                    c.V0 = mem.ReadU16((uint)(c.S0 + 0x88u));
                    // With 0x88 set the position was already reloaded at the top of the frame, so
                    // the upward drift at L12 is skipped.
                    if (c.V0 != 0u) {
                        goto L13;
                    }
                    goto L12;
                }
            }
            // Second loop. It runs once per record, so interrupts are polled on each pass.
            if (c.A3 != 0u) {
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // lhu        $v0, 0x1C($a3)                      # 0000001C
                    c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Cu));
                    // sltiu      $v0, $v0, 0x4
                    c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                    // The width at 0x1C shrinks by one per frame but never below 3. Starting from
                    // 23 it reaches 3 after 20 frames.
                    if (c.V0 == 0u) {
                        // lhu        $v0, 0x1C($a3)                      # 0000001C
                        c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Cu));
                        // addiu      $v0, $v0, -0x1
                        c.V0 = c.V0 - 1u;
                        // sh         $v0, 0x1C($a3)                      # 0000001C
                        mem.WriteU16((uint)(c.A3 + 0x1Cu), (ushort)(c.V0));
                    }
                    // lhu        $v0, 0x1E($a3)                      # 0000001E
                    c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Eu));
                    // sltiu      $v0, $v0, 0xA
                    c.V0 = (uint)(c.V0 < 10u ? 1 : 0);
                    // The height at 0x1E grows by one per frame up to 10. Starting from 0 it stops
                    // after 10 frames.
                    if (c.V0 != 0u) {
                        // lhu        $v0, 0x1E($a3)                      # 0000001E
                        c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Eu));
                        // addiu      $v0, $v0, 0x1
                        c.V0 = c.V0 + 1u;
                        // sh         $v0, 0x1E($a3)                      # 0000001E
                        mem.WriteU16((uint)(c.A3 + 0x1Eu), (ushort)(c.V0));
                    }
                    // lhu        $a1, 0x2($s0)                       # 00000002
                    c.A1 = mem.ReadU16((uint)(c.S0 + 0x2u));
                    // lhu        $a0, 0x6($s0)                       # 00000006
                    c.A0 = mem.ReadU16((uint)(c.S0 + 0x6u));
                    // lhu        $v1, 0x12($a3)                      # 00000012
                    c.V1 = mem.ReadU16((uint)(c.A3 + 0x12u));
                    // lhu        $v0, 0x1E($a3)                      # 0000001E
                    c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Eu));
                    // lhu        $a2, 0x1E($a3)                      # 0000001E
                    c.A2 = mem.ReadU16((uint)(c.A3 + 0x1Eu));
                    // sh         $t0, 0xE($a3)                       # 0000000E
                    mem.WriteU16((uint)(c.A3 + 0xEu), (ushort)(c.T0));
                    // addu       $a0, $a0, $v1
                    c.A0 = c.A0 + c.V1;
                    // addiu      $v0, $v0, -0x5
                    c.V0 = c.V0 - 5u;
                    // subu       $a0, $a0, $v0
                    c.A0 = c.A0 - c.V0;
                    // addu       $a2, $a2, $a0
                    c.A2 = c.A2 + c.A0;
                    // lhu        $v0, 0x10($a3)                      # 00000010
                    c.V0 = mem.ReadU16((uint)(c.A3 + 0x10u));
                    // lhu        $v1, 0x1C($a3)                      # 0000001C
                    c.V1 = mem.ReadU16((uint)(c.A3 + 0x1Cu));
                    // sh         $a0, 0x16($a3)                      # 00000016
                    mem.WriteU16((uint)(c.A3 + 0x16u), (ushort)(c.A0));
                    // sh         $a0, 0xA($a3)                       # 0000000A
                    mem.WriteU16((uint)(c.A3 + 0xAu), (ushort)(c.A0));
                    // sh         $a2, 0x2E($a3)                      # 0000002E
                    mem.WriteU16((uint)(c.A3 + 0x2Eu), (ushort)(c.A2));
                    // sh         $a2, 0x22($a3)                      # 00000022
                    mem.WriteU16((uint)(c.A3 + 0x22u), (ushort)(c.A2));
                    // addu       $a1, $a1, $v0
                    c.A1 = c.A1 + c.V0;
                    // lhu        $v0, 0x1C($a3)                      # 0000001C
                    c.V0 = mem.ReadU16((uint)(c.A3 + 0x1Cu));
                    // addu       $v1, $a1, $v1
                    c.V1 = c.A1 + c.V1;
                    // sh         $v1, 0x14($a3)                      # 00000014
                    mem.WriteU16((uint)(c.A3 + 0x14u), (ushort)(c.V1));
                    // subu       $v0, $a1, $v0
                    c.V0 = c.A1 - c.V0;
                    // sh         $v0, 0x8($a3)                       # 00000008
                    mem.WriteU16((uint)(c.A3 + 0x8u), (ushort)(c.V0));
                    // addiu      $v0, $a1, -0x3
                    c.V0 = c.A1 - 3u;
                    // addiu      $a1, $a1, 0x3
                    c.A1 = c.A1 + 3u;
                    // sh         $v0, 0x20($a3)                      # 00000020
                    mem.WriteU16((uint)(c.A3 + 0x20u), (ushort)(c.V0));
                    // sh         $a1, 0x2C($a3)                      # 0000002C
                    mem.WriteU16((uint)(c.A3 + 0x2Cu), (ushort)(c.A1));
                    // lhu        $v0, 0x84($s0)                      # 00000084
                    c.V0 = mem.ReadU16((uint)(c.S0 + 0x84u));
                    // sltiu      $v0, $v0, 0x6
                    c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
                    // Same rule as the first loop: 19 for the last five frames, 2 before that.
                    if (c.V0 != 0u) {
                        // addiu      $v0, $zero, 0x13
                        c.V0 = 19u;
                    } else { 
                        // addiu      $v0, $zero, 0x13
                        c.V0 = 19u;
                        // addiu      $v0, $zero, 0x2
                        c.V0 = 2u;
                    }
                    // sh         $v0, 0x32($a3)                      # 00000032
                    mem.WriteU16((uint)(c.A3 + 0x32u), (ushort)(c.V0));
                    // lw         $a3, 0x0($a3)                       # 00000000
                    c.A3 = mem.ReadU32((uint)(c.A3 + 0x0u));
                } while (c.A3 != 0u);
            }
            // Subtracting 0x8000 from the 32-bit word at 0x4 lowers its upper half-word (read at
            // 0x6) by one every two frames.
            L12: ;
            // lw         $v0, 0x4($s0)                       # 00000004
            c.V0 = mem.ReadU32((uint)(c.S0 + 0x4u));
            // addiu      $v1, $zero, -0x8000
            c.V1 = 4294934528u;
            // addu       $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sw         $v0, 0x4($s0)                       # 00000004
            mem.WriteU32((uint)(c.S0 + 0x4u), c.V0);
            // The single exit. It restores the registers saved in the prologue and pops the frame.
            L13: ;
            // lw         $ra, 0x1C($sp)                      # 0000001C
            c.RA = mem.ReadU32((uint)(c.SP + 0x1Cu));
            // lw         $s2, 0x18($sp)                      # 00000018
            c.S2 = mem.ReadU32((uint)(c.SP + 0x18u));
            // lw         $s1, 0x14($sp)                      # 00000014
            c.S1 = mem.ReadU32((uint)(c.SP + 0x14u));
            // lw         $s0, 0x10($sp)                      # 00000010
            c.S0 = mem.ReadU32((uint)(c.SP + 0x10u));
            // addiu      $sp, $sp, 0x20
            c.SP = c.SP + 32u;
            // jr         $ra
            return;
        }
        /// <summary>
        /// Fills entity A0 from the layout entry in A1. Both are moved to S0 and S1 first because
        /// the call below overwrites the argument registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityFromLayout_bo4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // addiu      $sp, $sp, -0x20
            c.SP = c.SP - 32u;
            mem.WriteU32((uint)(c.SP + 0x10u), c.S0);
            // or         $s0, $a0, $zero
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 0x14u), c.S1);
            mem.WriteU32((uint)(c.SP + 0x18u), c.RA);
            // or         $s1, $a1, $zero
            c.S1 = c.A1;
            // The entity is passed to the routine at 0x80183ED4 before any field is written. The
            // writes below therefore land on whatever state that call leaves.
            c.RA = 2149287368u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149293524u);
            // lhu        $v0, 0x4($s1)                       # 00000004
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x4u));
            // andi       $v0, $v0, 0x3FF                     # 000003FF
            c.V0 = c.V0 & 1023u;
            // sh         $v0, 0x26($s0)                      # 00000026
            mem.WriteU16((uint)(c.S0 + 0x26u), (ushort)(c.V0));
            // lhu        $v0, 0x26($s0)                      # 00000026
            c.V0 = mem.ReadU16((uint)(c.S0 + 0x26u));
            // sll        $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // lui        $at, 0x8018
            c.At = 2149056512u;
            // addu       $at, $at, $v0
            c.At += c.V0;
            // lw         $v0, 0x32C($at)                     # 8018032C
            c.V0 = mem.ReadU32((uint)(c.At + 0x32Cu));
            // sw         $v0, 0x28($s0)                      # 00000028
            mem.WriteU32((uint)(c.S0 + 0x28u), c.V0);
            // lhu        $v0, 0x0($s1)                       # 00000000
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x0u));
            // lui        $v1, 0x8007
            c.V1 = 2147942400u;
            // lhu        $v1, 0x308E($v1)                    # 8007308E
            c.V1 = mem.ReadU16((uint)(c.V1 + 0x308Eu));
            // subu       $v0, $v0, $v1
            c.V0 = c.V0 - c.V1;
            // sh         $v0, 0x2($s0)                       # 00000002
            mem.WriteU16((uint)(c.S0 + 0x2u), (ushort)(c.V0));
            // lhu        $v0, 0x2($s1)                       # 00000002
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x2u));
            // lui        $v1, 0x8007
            c.V1 = 2147942400u;
            // lhu        $v1, 0x3092($v1)                    # 80073092
            c.V1 = mem.ReadU16((uint)(c.V1 + 0x3092u));
            // subu       $v0, $v0, $v1
            c.V0 = c.V0 - c.V1;
            // sh         $v0, 0x6($s0)                       # 00000006
            mem.WriteU16((uint)(c.S0 + 0x6u), (ushort)(c.V0));
            // lhu        $v0, 0x8($s1)                       # 00000008
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x8u));
            // sh         $v0, 0x30($s0)                      # 00000030
            mem.WriteU16((uint)(c.S0 + 0x30u), (ushort)(c.V0));
            // lhu        $v0, 0x6($s1)                       # 00000006
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x6u));
            // srl        $v0, $v0, 8
            c.V0 = c.V0 >> 8;
            // sh         $v0, 0x32($s0)                      # 00000032
            mem.WriteU16((uint)(c.S0 + 0x32u), (ushort)(c.V0));
            // lhu        $v0, 0x4($s1)                       # 00000004
            c.V0 = mem.ReadU16((uint)(c.S1 + 0x4u));
            // srl        $v0, $v0, 10
            c.V0 = c.V0 >> 10;
            // andi       $v0, $v0, 0x7
            c.V0 = c.V0 & 7u;
            // sh         $v0, 0x68($s0)                      # 00000068
            mem.WriteU16((uint)(c.S0 + 0x68u), (ushort)(c.V0));
            // lw         $ra, 0x18($sp)                      # 00000018
            c.RA = mem.ReadU32((uint)(c.SP + 0x18u));
            // lw         $s1, 0x14($sp)                      # 00000014
            c.S1 = mem.ReadU32((uint)(c.SP + 0x14u));
            // lw         $s0, 0x10($sp)                      # 00000010
            c.S0 = mem.ReadU32((uint)(c.SP + 0x10u));
            // addiu      $sp, $sp, 0x20
            c.SP = c.SP + 32u;
            // jr         $ra
            return;
        }
        /// <summary>
        /// The widescreen pre-hook runs first. A false result skips the recompiled body entirely,
        /// so only the hook's own effects apply.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_bo4(CpuContext c, IMemory m) {
            if (!ZalriVel.Runtime.Context.PreHook.Run((Func<ZalriVel.Runtime.Context.CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInVerticalRangeWide, c, m)) {
                return;
            }
            CreateEntityWhenInVerticalRange_bo4_Impl(c, m);
        }
        /// <summary>
        /// A0 is a layout entry. The entry spawns only when its signed y lies within [max(0, base −
        /// 64), base + 288], where base is the half-word at 0x80073092. For base 40 the range is
        /// 0..328.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInVerticalRange_bo4_Impl(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // 24-byte frame holding only RA, because the only call here is the last step before
            // returning.
            c.SP = c.SP - 24u;
            // lui        $v1, 0x8007
            c.V1 = 2147942400u;
            // lhu        $v1, 0x3092($v1)                    # 80073092
            c.V1 = mem.ReadU16((uint)(c.V1 + 0x3092u));
            // The entry stays in A1, which is where CreateEntityFromLayout_bo4 expects it.
            c.A1 = c.A0;
            mem.WriteU32((uint)(c.SP + 0x10u), c.RA);
            // addiu      $v0, $v1, -0x40
            c.V0 = c.V1 - 64u;
            c.A0 = c.V0;
            // sll        $v0, $v0, 16
            c.V0 = c.V0 << 16;
            // Tests the sign of the 16-bit result. A base below 64 clamps the lower bound to 0
            // instead of wrapping.
            if ((int)c.V0 >= 0) {
                // addiu      $a2, $v1, 0x120
                c.A2 = c.V1 + 288u;
            } else { 
                // addiu      $a2, $v1, 0x120
                c.A2 = c.V1 + 288u;
                // addu       $a0, $zero, $zero
                c.A0 = 0u;
            }

            // lh         $v1, 0x2($a1)                       # 00000002
            c.V1 = (uint)(int)(short)mem.ReadU16((uint)(c.A1 + 0x2u));
            // sll        $v0, $a0, 16
            c.V0 = c.A0 << 16;
            // sra        $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);
            // slt        $v0, $v1, $v0
            c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
            if (c.V0 != 0u) {
                // sll        $v0, $a2, 16
                c.V0 = c.A2 << 16;
            } else { 
                // sll        $v0, $a2, 16
                c.V0 = c.A2 << 16;
                // sra        $v0, $v0, 16
                c.V0 = (uint)((int)c.V0 >> 16);
                // slt        $v0, $v0, $v1
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                // Only the top three bits of half-word 4 decide what happens. 0x8000 and every
                // value other than 0 and 0xA000 return without spawning.
                if (c.V0 == 0u) {
                    // lhu        $v0, 0x4($a1)                       # 00000004
                    c.V0 = mem.ReadU16((uint)(c.A1 + 0x4u));
                    // andi       $v1, $v0, 0xE000                    # 0000E000
                    c.V1 = c.V0 & 57344u;
                    // ori        $v0, $zero, 0x8000
                    c.V0 = 32768u;
                    // 0x8000 sets V0 and then falls out past the spawn code to L2.
                    if (c.V1 == c.V0) {
                        // slt        $v0, $v0, $v1
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    } else {
                        // slt        $v0, $v0, $v1
                        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                        if (c.V0 == 0u) {
                            if (c.V1 != 0u) {
                                goto L2;
                            }
                        } else {
                            // ori        $v0, $zero, 0xA000
                            c.V0 = 40960u;
                            if (c.V1 != c.V0) {
                                goto L2;
                            }
                            goto L0;
                        }
                        // lbu        $v1, 0x6($a1)                       # 00000006
                        c.V1 = mem.ReadU8((uint)(c.A1 + 0x6u));
                        // sll        $v0, $v1, 1
                        c.V0 = c.V1 << 1;
                        // addu       $v0, $v0, $v1
                        c.V0 = c.V0 + c.V1;
                        // sll        $v0, $v0, 4
                        c.V0 = c.V0 << 4;
                        // subu       $v0, $v0, $v1
                        c.V0 = c.V0 - c.V1;
                        // sll        $v0, $v0, 2
                        c.V0 = c.V0 << 2;
                        // lui        $v1, 0x8007
                        c.V1 = 2147942400u;
                        // addiu      $v1, $v1, 0x62D8
                        c.V1 = c.V1 + 25304u;
                        // addu       $a0, $v0, $v1
                        c.A0 = c.V0 + c.V1;
                        // lhu        $v0, 0x26($a0)                      # 00000026
                        c.V0 = mem.ReadU16((uint)(c.A0 + 0x26u));
                        if (c.V0 != 0u) {
                            goto L2;
                        }
                        goto L1;
                        // Flag 0xA000 computes the same slot address but skips the free check, so
                        // it always writes the slot.
                        L0: ;
                        // lbu        $v0, 0x6($a1)                       # 00000006
                        c.V0 = mem.ReadU8((uint)(c.A1 + 0x6u));
                        // sll        $a0, $v0, 1
                        c.A0 = c.V0 << 1;
                        // addu       $a0, $a0, $v0
                        c.A0 = c.A0 + c.V0;
                        // sll        $a0, $a0, 4
                        c.A0 = c.A0 << 4;
                        // subu       $a0, $a0, $v0
                        c.A0 = c.A0 - c.V0;
                        // sll        $a0, $a0, 2
                        c.A0 = c.A0 << 2;
                        // lui        $v0, 0x8007
                        c.V0 = 2147942400u;
                        // addiu      $v0, $v0, 0x62D8
                        c.V0 = c.V0 + 25304u;
                        // addu       $a0, $a0, $v0
                        c.A0 = c.A0 + c.V0;
                        L1: ;
                        c.RA = 2149287800u;
                        CreateEntityFromLayout_bo4(c, m);
                    }
                }
            }
            // Returns without spawning; A0 and A1 are left as computed.
            L2: ;
            // lw         $ra, 0x10($sp)                      # 00000010
            c.RA = mem.ReadU32((uint)(c.SP + 0x10u));
            // addiu      $sp, $sp, 0x18
            c.SP = c.SP + 24u;
            // jr         $ra
            return;
        }
        /// <summary>
        /// Horizontal counterpart of the vertical check: the widescreen pre-hook runs first, and a
        /// false result skips the body.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_bo4(CpuContext c, IMemory m) {
            if (!ZalriVel.Runtime.Context.PreHook.Run((Func<ZalriVel.Runtime.Context.CpuContext, IMemory, bool>)WidescreenPatch.CreateEntityWhenInHorizontalRangeWide, c, m)) {
                return;
            }
            CreateEntityWhenInHorizontalRange_bo4_Impl(c, m);
        }
    }
}
