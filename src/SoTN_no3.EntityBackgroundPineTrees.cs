namespace Recompiled {
    public static partial class SoTN_no3 {
        /// <summary>
        /// Entry point for the pine-tree background entity. The widescreen pre-hook gets the first
        /// say, and only then does the routine itself run.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBackgroundPineTrees(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // When PreHook.Run returns false, the routine below is skipped for this call. Whatever
            // the hook did is then the whole effect for this frame.
            if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.BackgroundPineTreesWideHook, c, m)) {
                return;
            }
            // This is reached only when the hook lets the routine run. The CPU context and memory
            // are passed through unchanged.
            EntityBackgroundPineTrees_Impl(c, m);
        }
        // Function: EntityBackgroundPineTrees
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBackgroundPineTrees_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // The entity pointer arrives in A0 and is kept in S1 for the whole routine. The cast
        // assumes the memory object is a PSMemory and throws InvalidCastException otherwise.
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // This opens a 40-byte frame. S0–S3 are saved at 0x10–0x1C and RA at 0x20, and Epilogue
        // restores them in the same slots, so every exit has to go through Epilogue.
        c.SP = (uint)(c.SP + (uint)0xFFFFFFD8);
        // sw        $s1, 0x14($sp)
        mem.WriteU32((uint)(c.SP + (uint)0x14), c.S1);
        // or        $s1, $a0, $zero
        c.S1 = c.A0 | (uint)0x0;
        // lui       $a1, 0x8007
        c.A1 = (uint)((uint)0x8007 << (int)0x10);
        // addiu     $a1, $a1, 0x3084
        c.A1 = (uint)(c.A1 + (uint)0x3084);
        // sw        $ra, 0x20($sp)
        mem.WriteU32((uint)(c.SP + (uint)0x20), c.RA);
        // sw        $s3, 0x1c($sp)
        mem.WriteU32((uint)(c.SP + (uint)0x1C), c.S3);
        // sw        $s2, 0x18($sp)
        mem.WriteU32((uint)(c.SP + (uint)0x18), c.S2);
        // sw        $s0, 0x10($sp)
        mem.WriteU32((uint)(c.SP + (uint)0x10), c.S0);
        // lhu       $v0, 0x30($s1)
        c.V0 = mem.ReadU16((uint)(c.S1 + (uint)0x30));
        // lhu       $v1, 0x7c($s1)
        c.V1 = mem.ReadU16((uint)(c.S1 + (uint)0x7C));
        // sll       $a0, $v0, 2
        c.A0 = (uint)((int)c.V0 << (int)0x2);
        // sll       $v1, $v1, 2
        c.V1 = (uint)((int)c.V1 << (int)0x2);
        // sll       $v0, $v0, 1
        c.V0 = (uint)((int)c.V0 << (int)0x1);
        // lui       $at, 0x8018
        c.At = (uint)((uint)0x8018 << (int)0x10);
        // addu      $at, $at, $a0
        c.At = (uint)(c.At + c.A0);
        // lw        $s0, 0x17ec($at)
        c.S0 = mem.ReadU32((uint)(c.At + (uint)0x17EC));
        // lui       $at, 0x8018
        c.At = (uint)((uint)0x8018 << (int)0x10);
        // addu      $at, $at, $v0
        c.At = (uint)(c.At + c.V0);
        // lhu       $s2, 0x17d4($at)
        c.S2 = mem.ReadU16((uint)(c.At + (uint)0x17D4));
        // addu      $s0, $s0, $v1
        c.S0 = (uint)(c.S0 + c.V1);
        // lhu       $v1, 0x2c($s1)
        c.V1 = mem.ReadU16((uint)(c.S1 + (uint)0x2C));
        // lui       $at, 0x8018
        c.At = (uint)((uint)0x8018 << (int)0x10);
        // addu      $at, $at, $v0
        c.At = (uint)(c.At + c.V0);
        // lhu       $s3, 0x17dc($at)
        c.S3 = mem.ReadU16((uint)(c.At + (uint)0x17DC));
        // The step at +0x2C selects the work. Zero runs the placement below, 1 jumps to
        // ScrollTrees, and any other value returns without touching anything.
        if ((uint)(c.V1) == (uint)(0x0)) {
            // andi      $v0, $zero, 1
            c.V0 = 0 |(uint)(0x1);
        } else {
            // andi      $v0, $zero, 1
            c.V0 = 0 |(uint)(0x1);
            // V0 was just set to 1, so this test is step == 1.
            if ((uint)(c.V1) == (uint)(c.V0)) {
                // andi      $v0, $zero, 0x80
                c.V0 = 0 |(uint)(0x80);
                // V0 carries 0x80 into ScrollTrees, where it is written back to +0x02 as the new
                // reference value.
                goto ScrollTrees;
            }
            // andi      $v0, $zero, 0x80
            c.V0 = 0 |(uint)(0x80);
            // Steps other than 0 and 1 fall through to Epilogue with nothing changed.
            goto Epilogue;
        }
        // lui       $a0, 0x8018
        c.A0 = (uint)((uint)0x8018 << (int)0x10);
        // addiu     $a0, $a0, 0xad0
        c.A0 = (uint)(c.A0 + (uint)0xAD0);
        // RA is set to the guest return address the callee expects to find in $ra.
        c.RA = (uint)0x801BCE94;
        // A0 was rebuilt as 0x80180AD0 for this call. The entity pointer survives the call in S1.
        InitializeEntity_no3(c, m);
        // addiu     $a0, $zero, 4
        c.A0 = (uint)(0 + (uint)0x4);
        // lw        $v0, 0x34($s1)
        c.V0 = mem.ReadU32((uint)(c.S1 + (uint)0x34));
        // lui       $v1, 0x800
        c.V1 = (uint)((uint)0x800 << (int)0x10);
        // sh        $s2, 0x68($s1)
        mem.WriteU16((uint)(c.S1 + (uint)0x68), (ushort)c.S2);
        // or        $v0, $v0, $v1
        c.V0 = c.V0 | c.V1;
        // sw        $v0, 0x34($s1)
        mem.WriteU32((uint)(c.S1 + (uint)0x34), c.V0);
        // lui       $v0, 0x8004
        c.V0 = (uint)((uint)0x8004 << (int)0x10);
        // lw        $v0, -0x3848($v0)
        c.V0 = mem.ReadU32((uint)(c.V0 + (uint)0xFFFFC7B8));
        // addiu     $a1, $zero, 0x20
        c.A1 = (uint)(0 + (uint)0x20);
        c.RA = (uint)0x801BCEC0;
        // This calls the guest function whose address is stored at 0x8003C7B8, with A0 = 4 and A1
        // = 0x20. Only the low 16 bits of its V0 result are used, sign-extended by the two shifts
        // that follow.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // sll       $v0, $v0, 16
        c.V0 = (uint)((int)c.V0 << (int)0x10);
        // sra       $a0, $v0, 16
        c.A0 = (uint)((int)c.V0 >> (int)0x10);
        // A zero result means no records were handed out. In that case the entity is destroyed and
        // nothing else runs. Otherwise the result is an index whose record lives at 0x80086FEC +
        // index * 0x34. For example, index 3 gives 0x80086FEC + 156 = 0x80087088.
        if (c.A0 != (uint)0x0) {
            // sll       $v0, $a0, 1
            c.V0 = (uint)((int)c.A0 << (int)0x1);
        } else {
            // sll       $v0, $a0, 1
            c.V0 = (uint)((int)c.A0 << (int)0x1);
            // or        $a0, $s1, $zero
            c.A0 = c.S1 | (uint)0x0;
            c.RA = (uint)0x801BCED8;
            // A0 is the entity itself (S1) here, not the zero index.
            DestroyEntity_no3(c, m);
            // Skipping the rest is required, because every later step dereferences the record
            // address derived from the index.
            goto Epilogue;
        }
        // addu      $v0, $v0, $a0
        c.V0 = (uint)(c.V0 + c.A0);
        // sll       $v0, $v0, 2
        c.V0 = (uint)((int)c.V0 << (int)0x2);
        // addu      $v0, $v0, $a0
        c.V0 = (uint)(c.V0 + c.A0);
        // sll       $v0, $v0, 2
        c.V0 = (uint)((int)c.V0 << (int)0x2);
        // lui       $v1, 0x8008
        c.V1 = (uint)((uint)0x8008 << (int)0x10);
        // addiu     $v1, $v1, 0x6fec
        c.V1 = (uint)(c.V1 + (uint)0x6FEC);
        // addu      $a2, $v0, $v1
        c.A2 = (uint)(c.V0 + c.V1);
        // lw        $v0, 0x34($s1)
        c.V0 = mem.ReadU32((uint)(c.S1 + (uint)0x34));
        // lui       $v1, 0x80
        c.V1 = (uint)((uint)0x80 << (int)0x10);
        // sw        $a0, 0x64($s1)
        mem.WriteU32((uint)(c.S1 + (uint)0x64), c.A0);
        // or        $v0, $v0, $v1
        c.V0 = c.V0 | c.V1;
        // The index is stored at +0x64, so ScrollTrees can rebuild the same record address every
        // frame. Every record in the chain is then set to 8 at +0x32, which is the value the
        // searches below treat as free.
        if (c.A2 == (uint)0x0) {
            // sw        $v0, 0x34($s1)
            mem.WriteU32((uint)(c.S1 + (uint)0x34), c.V0);
        } else {
            // sw        $v0, 0x34($s1)
            mem.WriteU32((uint)(c.S1 + (uint)0x34), c.V0);
            // addiu     $v0, $zero, 8
            c.V0 = (uint)(0 + (uint)0x8);
            // Records are linked by the word at offset 0, and a zero link ends the chain.
            do {
                // Each loop pass polls pending interrupts. Removing the poll would leave them
                // unserviced for the whole length of a chain walk.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // sh        $v0, 0x32($a2)
                mem.WriteU16((uint)(c.A2 + (uint)0x32), (ushort)c.V0);
                // lw        $a2, 0x0($a2)
                c.A2 = mem.ReadU32((uint)(c.A2 + (uint)0x0));
            } while (c.A2 != (uint)0x0);
        }
        // sll       $v0, $a0, 1
        c.V0 = (uint)((int)c.A0 << (int)0x1);
        // addu      $v0, $v0, $a0
        c.V0 = (uint)(c.V0 + c.A0);
        // sll       $v0, $v0, 2
        c.V0 = (uint)((int)c.V0 << (int)0x2);
        // addu      $v0, $v0, $a0
        c.V0 = (uint)(c.V0 + c.A0);
        // sll       $v0, $v0, 2
        c.V0 = (uint)((int)c.V0 << (int)0x2);
        // lui       $v1, 0x8008
        c.V1 = (uint)((uint)0x8008 << (int)0x10);
        // addiu     $v1, $v1, 0x6fec
        c.V1 = (uint)(c.V1 + (uint)0x6FEC);
        // addu      $a2, $v0, $v1
        c.A2 = (uint)(c.V0 + c.V1);
        // addiu     $t3, $zero, 8
        c.T3 = (uint)(0 + (uint)0x8);
        // addiu     $t1, $zero, 0x80
        c.T1 = (uint)(0 + (uint)0x80);
        // sll       $t0, $s3, 16
        c.T0 = (uint)((int)c.S3 << (int)0x10);
        // srl       $t0, $t0, 16
        c.T0 = (uint)(c.T0 >> 16);
        // sll       $v0, $t0, 2
        c.V0 = (uint)((int)c.T0 << (int)0x2);
        // addu      $t2, $v0, $t0
        c.T2 = (uint)(c.V0 + c.T0);
        // This loop places trees from the S0 table until a table x exceeds 0x120 or no free record
        // pair is left. All constant scales are fixed before the loop: T3 is the free marker 8, T1
        // is the byte 0x80, T0 is S3 zero-extended, and T2 = 5 * T0.
        while (true) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // lhu       $v0, 0x0($s0)
            c.V0 = mem.ReadU16((uint)(c.S0 + (uint)0x0));
            // sltiu     $v0, $v0, 0x121
            c.V0 = (uint)(c.V0 < (uint)0x121 ? 1 : 0);
            // The loop stops at the first table x above 0x120. An x of 0x120 is still placed,
            // while 0x121 ends placement.
            if (c.V0 == (uint)(0x0)) {
                goto Epilogue;
            }
            // lhu       $v0, 0x7c($s1)
            c.V0 = mem.ReadU16((uint)(c.S1 + (uint)0x7C));
            // addiu     $v0, $v0, 1
            c.V0 = (uint)(c.V0 + (uint)0x1);
            // The counter at +0x7C is stored before any record is found. A tree whose records
            // cannot be found is therefore not retried.
            if (c.A2 == (uint)0x0) {
                // sh        $v0, 0x7c($s1)
                mem.WriteU16((uint)(c.S1 + (uint)0x7C), (ushort)c.V0);
                goto Epilogue;
            }
            // sh        $v0, 0x7c($s1)
            mem.WriteU16((uint)(c.S1 + (uint)0x7C), (ushort)c.V0);
            // The search starts from where the previous pair left off, because A2 is A1's
            // successor at the loop end. The first record marked 8 becomes the wide quad of the
            // pair.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // lhu       $v0, 0x32($a2)
                c.V0 = mem.ReadU16((uint)(c.A2 + (uint)0x32));
                if (c.V0 == c.T3) {
                    break;
                }
                // lw        $a2, 0x0($a2)
                c.A2 = mem.ReadU32((uint)(c.A2 + (uint)0x0));
            } while (c.A2 != (uint)0x0);
            // No free record is left in the chain, so placement ends.
            if (c.A2 == (uint)0x0) {
                goto Epilogue;
            }
            // lw        $a1, 0x0($a2)
            c.A1 = mem.ReadU32((uint)(c.A2 + (uint)0x0));
            // The free record is the last one in the chain, so there is nothing to pair it with.
            if (c.A1 == (uint)0x0) {
                goto Epilogue;
            }
            // The partner search starts after A2. The two records of a tree need not be adjacent
            // in the chain.
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // lhu       $v0, 0x32($a1)
                c.V0 = mem.ReadU16((uint)(c.A1 + (uint)0x32));
                if (c.V0 == c.T3) {
                    break;
                }
                // lw        $a1, 0x0($a1)
                c.A1 = mem.ReadU32((uint)(c.A1 + (uint)0x0));
            } while (c.A1 != (uint)0x0);
            // No partner was found. The load of 0xE into V0 only mirrors the store that is
            // skipped.
            if (c.A1 == (uint)0x0) {
                // addiu     $v0, $zero, 0xe
                c.V0 = (uint)(0 + (uint)0xE);
                goto Epilogue;
            }
            // addiu     $v0, $zero, 0xe
            c.V0 = (uint)(0 + (uint)0xE);
            // sh        $v0, 0x1a($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0x1A), (ushort)c.V0);
            // addiu     $v0, $zero, 0xa8
            c.V0 = (uint)(0 + (uint)0xA8);
            // sb        $v0, 0x30($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x30), (byte)c.V0);
            // sb        $v0, 0x18($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x18), (byte)c.V0);
            // addiu     $v0, $zero, 0xd0
            c.V0 = (uint)(0 + (uint)0xD0);
            // sb        $v0, 0x31($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x31), (byte)c.V0);
            // sb        $v0, 0x25($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x25), (byte)c.V0);
            // addiu     $v0, $zero, 0xf
            c.V0 = (uint)(0 + (uint)0xF);
            // sb        $t1, 0x24($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x24), (byte)c.T1);
            // sb        $t1, 0xc($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0xC), (byte)c.T1);
            // sb        $t1, 0x19($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x19), (byte)c.T1);
            // sb        $t1, 0xd($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0xD), (byte)c.T1);
            // sh        $v0, 0x1a($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x1A), (ushort)c.V0);
            // addiu     $v0, $zero, 0xb0
            c.V0 = (uint)(0 + (uint)0xB0);
            // sb        $v0, 0x24($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x24), (byte)c.V0);
            // sb        $v0, 0xc($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0xC), (byte)c.V0);
            // addiu     $v0, $zero, 0xb8
            c.V0 = (uint)(0 + (uint)0xB8);
            // sb        $v0, 0x30($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x30), (byte)c.V0);
            // sb        $v0, 0x18($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x18), (byte)c.V0);
            // addiu     $v0, $zero, 0xc8
            c.V0 = (uint)(0 + (uint)0xC8);
            // sb        $v0, 0x19($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x19), (byte)c.V0);
            // sb        $v0, 0xd($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0xD), (byte)c.V0);
            // addiu     $v0, $zero, 0xf8
            c.V0 = (uint)(0 + (uint)0xF8);
            // sb        $v0, 0x31($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x31), (byte)c.V0);
            // sb        $v0, 0x25($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x25), (byte)c.V0);
            // lhu       $a3, 0x0($s0)
            c.A3 = mem.ReadU16((uint)(c.S0 + (uint)0x0));
            // sll       $v0, $t2, 2
            c.V0 = (uint)((int)c.T2 << (int)0x2);
            // T2 * 4 = 20 * S3 can never be negative, because S3 was zero-extended. The +0xFF bias
            // exists only to make the shift by 8 round toward zero for negative values. For S3 =
            // 256, the half width is 5120 / 256 = 20, so the wide quad spans x - 20 to x + 20.
            // These edges go to 0x08/0x20 (left) and 0x14/0x2C (right).
            if ((int)(c.V0) >= (int)0) {
                // addiu     $s0, $s0, 2
                c.S0 = (uint)(c.S0 + (uint)0x2);
            } else {
                // addiu     $s0, $s0, 2
                c.S0 = (uint)(c.S0 + (uint)0x2);
                // addiu     $v0, $v0, 0xff
                c.V0 = (uint)(c.V0 + (uint)0xFF);
            }
            // sra       $v0, $v0, 8
            c.V0 = (uint)((int)c.V0 >> (int)0x8);
            // subu      $v1, $a3, $v0
            c.V1 = (uint)(c.A3 - c.V0);
            // addu      $v0, $a3, $v0
            c.V0 = (uint)(c.A3 + c.V0);
            // andi      $a0, $t0, 0xffff
            c.A0 = c.T0 & (uint)0xFFFF;
            // sh        $v1, 0x20($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0x20), (ushort)c.V1);
            // sh        $v1, 0x8($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0x8), (ushort)c.V1);
            // sh        $v0, 0x2c($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0x2C), (ushort)c.V0);
            // T0 is at most 0xFFFF, so this branch always stores without the bias. The narrow
            // quad's half width is T0 / 64, shifted right by 1 pixel. For S3 = 256 that is 4,
            // giving an edge span of x - 3 to x + 5.
            if ((int)c.T0 >= (int)0) {
                // sh        $v0, 0x14($a2)
                mem.WriteU16((uint)(c.A2 + (uint)0x14), (ushort)c.V0);
            } else {
                // sh        $v0, 0x14($a2)
                mem.WriteU16((uint)(c.A2 + (uint)0x14), (ushort)c.V0);
                // addiu     $a0, $t0, 0x3f
                c.A0 = (uint)(c.T0 + (uint)0x3F);
            }
            // sra       $v0, $a0, 6
            c.V0 = (uint)((int)c.A0 >> (int)0x6);
            // subu      $v1, $a3, $v0
            c.V1 = (uint)(c.A3 - c.V0);
            // addiu     $v1, $v1, 1
            c.V1 = (uint)(c.V1 + (uint)0x1);
            // addu      $v0, $a3, $v0
            c.V0 = (uint)(c.A3 + c.V0);
            // addiu     $v0, $v0, 1
            c.V0 = (uint)(c.V0 + (uint)0x1);
            // sh        $v1, 0x20($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x20), (ushort)c.V1);
            // sh        $v1, 0x8($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x8), (ushort)c.V1);
            // sh        $v0, 0x2c($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x2C), (ushort)c.V0);
            // sh        $v0, 0x14($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x14), (ushort)c.V0);
            // lhu       $a3, 0x0($s0)
            c.A3 = mem.ReadU16((uint)(c.S0 + (uint)0x0));
            // addiu     $v0, $zero, 0x2c
            c.V0 = (uint)(0 + (uint)0x2C);
            // andi      $v1, $a3, 0xff
            c.V1 = c.A3 & (uint)0xFF;
            // subu      $v0, $v0, $v1
            c.V0 = (uint)(c.V0 - c.V1);
            // mult      $v0, $t0
            {
                // The multiply is kept as a signed 64-bit product, with LO and HI receiving the
                // two halves. Here the factor 0x2C minus the low byte lies between -211 and 44,
                // and T0 is at most 0xFFFF, so LO alone holds the exact product.
                long result = (long)(int)c.V0 * (long)(int)c.T0;
                c.LO = (uint)result;
                c.HI = (uint)(result >> 32);
            }
            // srl       $v0, $a3, 8
            c.V0 = (uint)(c.A3 >> 8);
            // sll       $v0, $v0, 1
            c.V0 = (uint)((int)c.V0 << (int)0x1);
            // lui       $at, 0x8018
            c.At = (uint)((uint)0x8018 << (int)0x10);
            // addu      $at, $at, $v0
            c.At = (uint)(c.At + c.V0);
            // lhu       $v0, 0x17e8($at)
            c.V0 = mem.ReadU16((uint)(c.At + (uint)0x17E8));
            // sh        $v0, 0xe($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0xE), (ushort)c.V0);
            // sh        $v0, 0xe($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0xE), (ushort)c.V0);
            // mflo      $v0
            c.V0 = c.LO;
            // The product goes negative when the packed low byte exceeds 0x2C, and then the bias
            // gives rounding toward zero. For example, a low byte of 0x30 with S3 = 0x90 gives
            // -576. The biased shift yields -2 where a plain shift would give -3, so the bottom is
            // 0x9C + 2 = 158.
            if ((int)(c.V0) >= (int)0) {
                // addiu     $s0, $s0, 2
                c.S0 = (uint)(c.S0 + (uint)0x2);
            } else {
                // addiu     $s0, $s0, 2
                c.S0 = (uint)(c.S0 + (uint)0x2);
                // addiu     $v0, $v0, 0xff
                c.V0 = (uint)(c.V0 + (uint)0xFF);
            }
            // sll       $a0, $t2, 4
            c.A0 = (uint)((int)c.T2 << (int)0x4);
            // sra       $v0, $v0, 8
            c.V0 = (uint)((int)c.V0 >> (int)0x8);
            // addiu     $v1, $zero, 0x9c
            c.V1 = (uint)(0 + (uint)0x9C);
            // subu      $v1, $v1, $v0
            c.V1 = (uint)(c.V1 - c.V0);
            // V1 still holds the bottom y after this copy. The top is computed from V1, because V0
            // is overwritten by the stores.
            c.V0 = c.V1;
            // sh        $v0, 0x2e($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0x2E), (ushort)c.V0);
            // A0 = 16 * T2 = 80 * S3 is never negative here. The wide quad's height is S3 * 80 /
            // 256. For example, with S3 = 256 and a low byte of 0x0C, the bottom is 156 - 32 = 124
            // and the top is 124 - 80 = 44. The narrow quad always spans y 0x6C to 0x9C, which is
            // 48 rows.
            if ((int)c.A0 >= (int)0) {
                // sh        $v0, 0x22($a2)
                mem.WriteU16((uint)(c.A2 + (uint)0x22), (ushort)c.V0);
            } else {
                // sh        $v0, 0x22($a2)
                mem.WriteU16((uint)(c.A2 + (uint)0x22), (ushort)c.V0);
                // addiu     $a0, $a0, 0xff
                c.A0 = (uint)(c.A0 + (uint)0xFF);
            }
            // sra       $v0, $a0, 8
            c.V0 = (uint)((int)c.A0 >> (int)0x8);
            // subu      $v0, $v1, $v0
            c.V0 = (uint)(c.V1 - c.V0);
            // sh        $v0, 0xa($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0xA), (ushort)c.V0);
            // sh        $v0, 0x16($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0x16), (ushort)c.V0);
            // addiu     $v0, $zero, 0x9c
            c.V0 = (uint)(0 + (uint)0x9C);
            // sh        $v0, 0x2e($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x2E), (ushort)c.V0);
            // sh        $v0, 0x22($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x22), (ushort)c.V0);
            // addiu     $v0, $zero, 0x6c
            c.V0 = (uint)(0 + (uint)0x6C);
            // sh        $v0, 0x16($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x16), (ushort)c.V0);
            // sh        $v0, 0xa($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0xA), (ushort)c.V0);
            // lhu       $v0, 0x30($s1)
            c.V0 = mem.ReadU16((uint)(c.S1 + (uint)0x30));
            // lui       $at, 0x8018
            c.At = (uint)((uint)0x8018 << (int)0x10);
            // addu      $at, $at, $v0
            c.At = (uint)(c.At + c.V0);
            // lbu       $v0, 0x17e4($at)
            c.V0 = mem.ReadU8((uint)(c.At + (uint)0x17E4));
            // sb        $v0, 0x2a($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x2A), (byte)c.V0);
            // sb        $v0, 0x1e($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x1E), (byte)c.V0);
            // sb        $v0, 0x12($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x12), (byte)c.V0);
            // sb        $v0, 0x6($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x6), (byte)c.V0);
            // sb        $v0, 0x29($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x29), (byte)c.V0);
            // sb        $v0, 0x1d($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x1D), (byte)c.V0);
            // sb        $v0, 0x11($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x11), (byte)c.V0);
            // sb        $v0, 0x5($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x5), (byte)c.V0);
            // sb        $v0, 0x28($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x28), (byte)c.V0);
            // sb        $v0, 0x1c($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x1C), (byte)c.V0);
            // sb        $v0, 0x10($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x10), (byte)c.V0);
            // sb        $v0, 0x4($a1)
            mem.WriteU8((uint)(c.A1 + (uint)0x4), (byte)c.V0);
            // sb        $v0, 0x2a($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x2A), (byte)c.V0);
            // sb        $v0, 0x1e($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x1E), (byte)c.V0);
            // sb        $v0, 0x12($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x12), (byte)c.V0);
            // sb        $v0, 0x6($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x6), (byte)c.V0);
            // sb        $v0, 0x29($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x29), (byte)c.V0);
            // sb        $v0, 0x1d($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x1D), (byte)c.V0);
            // sb        $v0, 0x11($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x11), (byte)c.V0);
            // sb        $v0, 0x5($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x5), (byte)c.V0);
            // sb        $v0, 0x28($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x28), (byte)c.V0);
            // sb        $v0, 0x1c($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x1C), (byte)c.V0);
            // sb        $v0, 0x10($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x10), (byte)c.V0);
            // sb        $v0, 0x4($a2)
            mem.WriteU8((uint)(c.A2 + (uint)0x4), (byte)c.V0);
            // lhu       $v1, 0x30($s1)
            c.V1 = mem.ReadU16((uint)(c.S1 + (uint)0x30));
            // addiu     $v0, $zero, 0x3f
            c.V0 = (uint)(0 + (uint)0x3F);
            // sll       $v1, $v1, 1
            c.V1 = (uint)((int)c.V1 << (int)0x1);
            // subu      $v0, $v0, $v1
            c.V0 = (uint)(c.V0 - c.V1);
            // sh        $v0, 0x26($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0x26), (ushort)c.V0);
            // addiu     $v0, $v0, -0x1
            c.V0 = (uint)(c.V0 + (uint)0xFFFFFFFF);
            // sh        $v0, 0x26($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x26), (ushort)c.V0);
            // addiu     $v0, $zero, 4
            c.V0 = (uint)(0 + (uint)0x4);
            // sh        $v0, 0x32($a1)
            mem.WriteU16((uint)(c.A1 + (uint)0x32), (ushort)c.V0);
            // sh        $v0, 0x32($a2)
            mem.WriteU16((uint)(c.A2 + (uint)0x32), (ushort)c.V0);
            // lw        $a2, 0x0($a1)
            c.A2 = mem.ReadU32((uint)(c.A1 + (uint)0x0));
        }
    // ScrollTrees is reached only from step 1, with V0 = 0x80. The movement is 0x80 minus the
    // value now at +0x02, and +0x02 is reset to 0x80 so the next frame measures from there. If
    // +0x02 reads 0x7D, every placed quad moves 3 left. If it reads 0x83, the difference is -3 and
    // they move 3 right.
    ScrollTrees:
        // lhu       $a0, 0x2($s1)
        c.A0 = mem.ReadU16((uint)(c.S1 + (uint)0x2));
        // sh        $v0, 0x2($s1)
        mem.WriteU16((uint)(c.S1 + (uint)0x2), (ushort)c.V0);
        // addiu     $v0, $zero, 0x80
        c.V0 = (uint)(0 + (uint)0x80);
        // lw        $v1, 0x64($s1)
        c.V1 = mem.ReadU32((uint)(c.S1 + (uint)0x64));
        // subu      $a3, $v0, $a0
        c.A3 = (uint)(c.V0 - c.A0);
        // sll       $v0, $v1, 1
        c.V0 = (uint)((int)c.V1 << (int)0x1);
        // addu      $v0, $v0, $v1
        c.V0 = (uint)(c.V0 + c.V1);
        // sll       $v0, $v0, 2
        c.V0 = (uint)((int)c.V0 << (int)0x2);
        // addu      $v0, $v0, $v1
        c.V0 = (uint)(c.V0 + c.V1);
        // sll       $v0, $v0, 2
        c.V0 = (uint)((int)c.V0 << (int)0x2);
        // lui       $v1, 0x8008
        c.V1 = (uint)((uint)0x8008 << (int)0x10);
        // addiu     $v1, $v1, 0x6fec
        c.V1 = (uint)(c.V1 + (uint)0x6FEC);
        // addu      $a2, $v0, $v1
        c.A2 = (uint)(c.V0 + c.V1);
        // The whole chain is walked from the record whose index was saved at +0x64. A0 holds the
        // free marker 8 for the whole walk.
        if (c.A2 != (uint)0x0) {
            // addiu     $a0, $zero, 8
            c.A0 = (uint)(0 + (uint)0x8);
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // lhu       $v0, 0x32($a2)
                c.V0 = mem.ReadU16((uint)(c.A2 + (uint)0x32));
                // Records marked 8 are skipped. Only placed records are moved.
                if (c.V0 != c.A0) {
                    // lhu       $v0, 0x20($a2)
                    c.V0 = mem.ReadU16((uint)(c.A2 + (uint)0x20));
                    // lhu       $v1, 0x2c($a2)
                    c.V1 = mem.ReadU16((uint)(c.A2 + (uint)0x2C));
                    // subu      $v0, $v0, $a3
                    c.V0 = (uint)(c.V0 - c.A3);
                    // subu      $v1, $v1, $a3
                    c.V1 = (uint)(c.V1 - c.A3);
                    // sh        $v0, 0x20($a2)
                    mem.WriteU16((uint)(c.A2 + (uint)0x20), (ushort)c.V0);
                    // sh        $v0, 0x8($a2)
                    mem.WriteU16((uint)(c.A2 + (uint)0x8), (ushort)c.V0);
                    // addu      $v0, $zero, $v1
                    c.V0 = (uint)(0 + c.V1);
                    // sll       $v1, $v1, 16
                    c.V1 = (uint)((int)c.V1 << (int)0x10);
                    // sh        $v0, 0x2c($a2)
                    mem.WriteU16((uint)(c.A2 + (uint)0x2C), (ushort)c.V0);
                    // The right edge is tested as a signed 16-bit value. Once it is 0 or less, for
                    // example 3 moved by 3, or 0xFFFE, the record is marked 8 and can be reused.
                    // Each record of a pair is freed on its own edge, so the narrow quad can be
                    // freed before the wide one.
                    if ((int)(c.V1) > (int)0) {
                        // sh        $v0, 0x14($a2)
                        mem.WriteU16((uint)(c.A2 + (uint)0x14), (ushort)c.V0);
                    } else {
                        // sh        $v0, 0x14($a2)
                        mem.WriteU16((uint)(c.A2 + (uint)0x14), (ushort)c.V0);
                        // sh        $a0, 0x32($a2)
                        mem.WriteU16((uint)(c.A2 + (uint)0x32), (ushort)c.A0);
                    }
                }
                // lw        $a2, 0x0($a2)
                c.A2 = mem.ReadU32((uint)(c.A2 + (uint)0x0));
            } while (c.A2 != (uint)0x0);
        }
        // lh        $v0, 0xa($a1)
        c.V0 = (uint)(int)(short)mem.ReadU16((uint)(c.A1 + (uint)0xA));
        {
            // A1 still holds 0x80073084 from entry, because only the step-1 path reaches this
            // point. The factor is therefore the signed halfword at 0x8007308E. With S2 at most
            // 0xFFFF, the product fits in 32 bits.
            long result = (long)(int)c.S2 * (long)(int)c.V0;
            c.LO = (uint)result;
            c.HI = (uint)(result >> 32);
        }
        // mflo      $v0
        c.V0 = c.LO;
        // Round toward zero before the shift by 8. The spawn limit is 0x120 plus this offset. For
        // example, S2 = 0x80 and a factor of -64 give an offset of -32 and a limit of 256.
        if ((int)(c.V0) < (int)0) {
            // addiu     $v0, $v0, 0xff
            c.V0 = (uint)(c.V0 + (uint)0xFF);
        }
        // sra       $v0, $v0, 8
        c.V0 = (uint)((int)c.V0 >> (int)0x8);
        // addiu     $a3, $v0, 0x120
        c.A3 = (uint)(c.V0 + (uint)0x120);
        // lhu       $v1, 0x0($s0)
        c.V1 = mem.ReadU16((uint)(c.S0 + (uint)0x0));
        // andi      $v0, $a3, 0xffff
        c.V0 = c.A3 & (uint)0xFFFF;
        // sltu      $v0, $v0, $v1
        c.V0 = (uint)(c.V0 < c.V1 ? 1 : 0);
        // sltu is zero when the next table x is at or below the limit, and only then is a tree
        // spawned. At most one tree is spawned per frame on this path.
        if (c.V0 == (uint)(0x0)) {
            // lhu       $a0, 0x7c($s1)
            c.A0 = mem.ReadU16((uint)(c.S1 + (uint)0x7C));
            // lw        $v1, 0x64($s1)
            c.V1 = mem.ReadU32((uint)(c.S1 + (uint)0x64));
            // addiu     $a0, $a0, 1
            c.A0 = (uint)(c.A0 + (uint)0x1);
            // sll       $v0, $v1, 1
            c.V0 = (uint)((int)c.V1 << (int)0x1);
            // addu      $v0, $v0, $v1
            c.V0 = (uint)(c.V0 + c.V1);
            // sll       $v0, $v0, 2
            c.V0 = (uint)((int)c.V0 << (int)0x2);
            // addu      $v0, $v0, $v1
            c.V0 = (uint)(c.V0 + c.V1);
            // sll       $v0, $v0, 2
            c.V0 = (uint)((int)c.V0 << (int)0x2);
            // lui       $v1, 0x8008
            c.V1 = (uint)((uint)0x8008 << (int)0x10);
            // addiu     $v1, $v1, 0x6fec
            c.V1 = (uint)(c.V1 + (uint)0x6FEC);
            // addu      $a2, $v0, $v1
            c.A2 = (uint)(c.V0 + c.V1);
            // The counter is stored before the search, as in the placement loop. If no pair is
            // found, that table entry is passed over.
            if (c.A2 == (uint)0x0) {
                // sh        $a0, 0x7c($s1)
                mem.WriteU16((uint)(c.S1 + (uint)0x7C), (ushort)c.A0);
            } else {
                // sh        $a0, 0x7c($s1)
                mem.WriteU16((uint)(c.S1 + (uint)0x7C), (ushort)c.A0);
                // addiu     $a0, $zero, 8
                c.A0 = (uint)(0 + (uint)0x8);
                // addiu     $v1, $zero, 0x80
                c.V1 = (uint)(0 + (uint)0x80);
                // sll       $t0, $s3, 16
                c.T0 = (uint)((int)c.S3 << (int)0x10);
                // srl       $t0, $t0, 16
                c.T0 = (uint)(c.T0 >> 16);
                // sll       $v0, $t0, 2
                c.V0 = (uint)((int)c.T0 << (int)0x2);
                // addu      $t1, $v0, $t0
                c.T1 = (uint)(c.V0 + c.T0);
                // addiu     $t2, $zero, 0x9c
                c.T2 = (uint)(0 + (uint)0x9C);
                // Only the first record marked 8 is tried as the wide quad. If no partner follows
                // it, the attempt ends for this frame.
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    // lhu       $v0, 0x32($a2)
                    c.V0 = mem.ReadU16((uint)(c.A2 + (uint)0x32));
                    if (c.V0 == c.A0) {
                        // lw        $a1, 0x0($a2)
                        c.A1 = mem.ReadU32((uint)(c.A2 + (uint)0x0));
                        // The free record is the last in the chain and has no partner.
                        if (c.A1 == (uint)0x0) {
                            break;
                        }
                        // The partner is the first record marked 8 after A2.
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            // lhu       $v0, 0x32($a1)
                            c.V0 = mem.ReadU16((uint)(c.A1 + (uint)0x32));
                            // A busy partner is skipped. The 0xE load on that branch only mirrors
                            // the store it skips.
                            if (c.V0 != c.A0) {
                                // addiu     $v0, $zero, 0xe
                                c.V0 = (uint)(0 + (uint)0xE);
                            } else {
                                // addiu     $v0, $zero, 0xe
                                c.V0 = (uint)(0 + (uint)0xE);
                                // sh        $v0, 0x1a($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0x1A), (ushort)c.V0);
                                // addiu     $v0, $zero, 0xa8
                                c.V0 = (uint)(0 + (uint)0xA8);
                                // sb        $v0, 0x30($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x30), (byte)c.V0);
                                // sb        $v0, 0x18($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x18), (byte)c.V0);
                                // addiu     $v0, $zero, 0xd0
                                c.V0 = (uint)(0 + (uint)0xD0);
                                // sb        $v0, 0x31($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x31), (byte)c.V0);
                                // sb        $v0, 0x25($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x25), (byte)c.V0);
                                // addiu     $v0, $zero, 0xf
                                c.V0 = (uint)(0 + (uint)0xF);
                                // sb        $v1, 0x24($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x24), (byte)c.V1);
                                // sb        $v1, 0xc($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0xC), (byte)c.V1);
                                // sb        $v1, 0x19($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x19), (byte)c.V1);
                                // sb        $v1, 0xd($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0xD), (byte)c.V1);
                                // sh        $v0, 0x1a($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x1A), (ushort)c.V0);
                                // addiu     $v0, $zero, 0xb0
                                c.V0 = (uint)(0 + (uint)0xB0);
                                // sb        $v0, 0x24($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x24), (byte)c.V0);
                                // sb        $v0, 0xc($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0xC), (byte)c.V0);
                                // addiu     $v0, $zero, 0xb8
                                c.V0 = (uint)(0 + (uint)0xB8);
                                // sb        $v0, 0x30($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x30), (byte)c.V0);
                                // sb        $v0, 0x18($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x18), (byte)c.V0);
                                // addiu     $v0, $zero, 0xc8
                                c.V0 = (uint)(0 + (uint)0xC8);
                                // sb        $v0, 0x19($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x19), (byte)c.V0);
                                // sb        $v0, 0xd($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0xD), (byte)c.V0);
                                // addiu     $v0, $zero, 0xf8
                                c.V0 = (uint)(0 + (uint)0xF8);
                                // sb        $v0, 0x31($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x31), (byte)c.V0);
                                // sb        $v0, 0x25($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x25), (byte)c.V0);
                                // lhu       $v1, 0x0($s0)
                                c.V1 = mem.ReadU16((uint)(c.S0 + (uint)0x0));
                                // addiu     $s0, $s0, 2
                                c.S0 = (uint)(c.S0 + (uint)0x2);
                                // sll       $a0, $t1, 2
                                c.A0 = (uint)((int)c.T1 << (int)0x2);
                                // addiu     $v0, $zero, 0x120
                                c.V0 = (uint)(0 + (uint)0x120);
                                // subu      $v1, $a3, $v1
                                c.V1 = (uint)(c.A3 - c.V1);
                                // The screen x is 0x120 minus (limit minus table x), which equals
                                // table x minus the offset. With an offset of -32, a table x of
                                // 240 is placed at 272, still within 0x120.
                                if ((int)(c.A0) >= (int)0) {
                                    // subu      $a3, $v0, $v1
                                    c.A3 = (uint)(c.V0 - c.V1);
                                } else {
                                    // subu      $a3, $v0, $v1
                                    c.A3 = (uint)(c.V0 - c.V1);
                                    // addiu     $a0, $a0, 0xff
                                    c.A0 = (uint)(c.A0 + (uint)0xFF);
                                }
                                // sra       $v0, $a0, 8
                                c.V0 = (uint)((int)c.A0 >> (int)0x8);
                                // subu      $v1, $a3, $v0
                                c.V1 = (uint)(c.A3 - c.V0);
                                // addu      $v0, $a3, $v0
                                c.V0 = (uint)(c.A3 + c.V0);
                                // T0 is at most 0xFFFF, so this equals the masked value used in
                                // the placement loop.
                                c.A0 = c.T0;
                                // sh        $v1, 0x20($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0x20), (ushort)c.V1);
                                // sh        $v1, 0x8($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0x8), (ushort)c.V1);
                                // sh        $v0, 0x2c($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0x2C), (ushort)c.V0);
                                // T0 is never negative, so the 0x3F bias for rounding toward zero
                                // is never applied here.
                                if ((int)c.T0 >= (int)0) {
                                    // sh        $v0, 0x14($a2)
                                    mem.WriteU16((uint)(c.A2 + (uint)0x14), (ushort)c.V0);
                                } else {
                                    // sh        $v0, 0x14($a2)
                                    mem.WriteU16((uint)(c.A2 + (uint)0x14), (ushort)c.V0);
                                    // addiu     $a0, $t0, 0x3f
                                    c.A0 = (uint)(c.T0 + (uint)0x3F);
                                }
                                // sra       $v0, $a0, 6
                                c.V0 = (uint)((int)c.A0 >> (int)0x6);
                                // subu      $v1, $a3, $v0
                                c.V1 = (uint)(c.A3 - c.V0);
                                // addiu     $v1, $v1, 1
                                c.V1 = (uint)(c.V1 + (uint)0x1);
                                // addu      $v0, $a3, $v0
                                c.V0 = (uint)(c.A3 + c.V0);
                                // addiu     $v0, $v0, 1
                                c.V0 = (uint)(c.V0 + (uint)0x1);
                                // sh        $v1, 0x20($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x20), (ushort)c.V1);
                                // sh        $v1, 0x8($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x8), (ushort)c.V1);
                                // sh        $v0, 0x2c($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x2C), (ushort)c.V0);
                                // sh        $v0, 0x14($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x14), (ushort)c.V0);
                                // lhu       $a3, 0x0($s0)
                                c.A3 = mem.ReadU16((uint)(c.S0 + (uint)0x0));
                                // addiu     $v0, $zero, 0x2c
                                c.V0 = (uint)(0 + (uint)0x2C);
                                // andi      $v1, $a3, 0xff
                                c.V1 = c.A3 & (uint)0xFF;
                                // subu      $v0, $v0, $v1
                                c.V0 = (uint)(c.V0 - c.V1);
                                // mult      $v0, $t0
                                {
                                    long result = (long)(int)c.V0 * (long)(int)c.T0;
                                    c.LO = (uint)result;
                                    c.HI = (uint)(result >> 32);
                                }
                                // srl       $v0, $a3, 8
                                c.V0 = (uint)(c.A3 >> 8);
                                // sll       $v0, $v0, 1
                                c.V0 = (uint)((int)c.V0 << (int)0x1);
                                // lui       $at, 0x8018
                                c.At = (uint)((uint)0x8018 << (int)0x10);
                                // addu      $at, $at, $v0
                                c.At = (uint)(c.At + c.V0);
                                // lhu       $v0, 0x17e8($at)
                                c.V0 = mem.ReadU16((uint)(c.At + (uint)0x17E8));
                                // sh        $v0, 0xe($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0xE), (ushort)c.V0);
                                // sh        $v0, 0xe($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0xE), (ushort)c.V0);
                                // mflo      $v0
                                c.V0 = c.LO;
                                // As in the placement loop, a packed low byte above 0x2C makes the
                                // product negative, and the bias keeps the rounding toward zero.
                                if ((int)(c.V0) >= (int)0) {
                                    // sll       $v1, $t1, 4
                                    c.V1 = (uint)((int)c.T1 << (int)0x4);
                                } else {
                                    // sll       $v1, $t1, 4
                                    c.V1 = (uint)((int)c.T1 << (int)0x4);
                                    // addiu     $v0, $v0, 0xff
                                    c.V0 = (uint)(c.V0 + (uint)0xFF);
                                }
                                // sra       $v0, $v0, 8
                                c.V0 = (uint)((int)c.V0 >> (int)0x8);
                                // subu      $a0, $t2, $v0
                                c.A0 = (uint)(c.T2 - c.V0);
                                // A0 keeps the bottom y, which is later used to compute the top
                                // from the height in V1.
                                c.V0 = c.A0;
                                // sh        $v0, 0x2e($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0x2E), (ushort)c.V0);
                                // V1 = 16 * T1 = 80 * S3 is never negative, so the height matches
                                // the one used in the placement loop.
                                if ((int)(c.V1) >= (int)0) {
                                    // sh        $v0, 0x22($a2)
                                    mem.WriteU16((uint)(c.A2 + (uint)0x22), (ushort)c.V0);
                                } else {
                                    // sh        $v0, 0x22($a2)
                                    mem.WriteU16((uint)(c.A2 + (uint)0x22), (ushort)c.V0);
                                    // addiu     $v1, $v1, 0xff
                                    c.V1 = (uint)(c.V1 + (uint)0xFF);
                                }
                                // sra       $v0, $v1, 8
                                c.V0 = (uint)((int)c.V1 >> (int)0x8);
                                // subu      $v0, $a0, $v0
                                c.V0 = (uint)(c.A0 - c.V0);
                                // sh        $v0, 0x16($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0x16), (ushort)c.V0);
                                // sh        $v0, 0xa($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0xA), (ushort)c.V0);
                                // addiu     $v0, $zero, 0x6c
                                c.V0 = (uint)(0 + (uint)0x6C);
                                // sh        $t2, 0x2e($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x2E), (ushort)c.T2);
                                // sh        $t2, 0x22($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x22), (ushort)c.T2);
                                // sh        $v0, 0x16($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x16), (ushort)c.V0);
                                // sh        $v0, 0xa($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0xA), (ushort)c.V0);
                                // lhu       $v0, 0x30($s1)
                                c.V0 = mem.ReadU16((uint)(c.S1 + (uint)0x30));
                                // lui       $at, 0x8018
                                c.At = (uint)((uint)0x8018 << (int)0x10);
                                // addu      $at, $at, $v0
                                c.At = (uint)(c.At + c.V0);
                                // lbu       $v0, 0x17e4($at)
                                c.V0 = mem.ReadU8((uint)(c.At + (uint)0x17E4));
                                // sb        $v0, 0x2a($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x2A), (byte)c.V0);
                                // sb        $v0, 0x1e($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x1E), (byte)c.V0);
                                // sb        $v0, 0x12($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x12), (byte)c.V0);
                                // sb        $v0, 0x6($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x6), (byte)c.V0);
                                // sb        $v0, 0x29($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x29), (byte)c.V0);
                                // sb        $v0, 0x1d($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x1D), (byte)c.V0);
                                // sb        $v0, 0x11($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x11), (byte)c.V0);
                                // sb        $v0, 0x5($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x5), (byte)c.V0);
                                // sb        $v0, 0x28($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x28), (byte)c.V0);
                                // sb        $v0, 0x1c($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x1C), (byte)c.V0);
                                // sb        $v0, 0x10($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x10), (byte)c.V0);
                                // sb        $v0, 0x4($a1)
                                mem.WriteU8((uint)(c.A1 + (uint)0x4), (byte)c.V0);
                                // sb        $v0, 0x2a($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x2A), (byte)c.V0);
                                // sb        $v0, 0x1e($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x1E), (byte)c.V0);
                                // sb        $v0, 0x12($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x12), (byte)c.V0);
                                // sb        $v0, 0x6($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x6), (byte)c.V0);
                                // sb        $v0, 0x29($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x29), (byte)c.V0);
                                // sb        $v0, 0x1d($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x1D), (byte)c.V0);
                                // sb        $v0, 0x11($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x11), (byte)c.V0);
                                // sb        $v0, 0x5($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x5), (byte)c.V0);
                                // sb        $v0, 0x28($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x28), (byte)c.V0);
                                // sb        $v0, 0x1c($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x1C), (byte)c.V0);
                                // sb        $v0, 0x10($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x10), (byte)c.V0);
                                // sb        $v0, 0x4($a2)
                                mem.WriteU8((uint)(c.A2 + (uint)0x4), (byte)c.V0);
                                // lhu       $v1, 0x30($s1)
                                c.V1 = mem.ReadU16((uint)(c.S1 + (uint)0x30));
                                // addiu     $v0, $zero, 0x3f
                                c.V0 = (uint)(0 + (uint)0x3F);
                                // sll       $v1, $v1, 1
                                c.V1 = (uint)((int)c.V1 << (int)0x1);
                                // subu      $v0, $v0, $v1
                                c.V0 = (uint)(c.V0 - c.V1);
                                // sh        $v0, 0x26($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0x26), (ushort)c.V0);
                                // addiu     $v0, $v0, -0x1
                                c.V0 = (uint)(c.V0 + (uint)0xFFFFFFFF);
                                // sh        $v0, 0x26($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x26), (ushort)c.V0);
                                // addiu     $v0, $zero, 4
                                c.V0 = (uint)(0 + (uint)0x4);
                                // sh        $v0, 0x32($a1)
                                mem.WriteU16((uint)(c.A1 + (uint)0x32), (ushort)c.V0);
                                // sh        $v0, 0x32($a2)
                                mem.WriteU16((uint)(c.A2 + (uint)0x32), (ushort)c.V0);
                                // One tree is spawned per frame at most. Returning here skips the
                                // rest of the chain walk.
                                goto Epilogue;
                            }
                            // lw        $a1, 0x0($a1)
                            c.A1 = mem.ReadU32((uint)(c.A1 + (uint)0x0));
                        } while (c.A1 != (uint)0x0);
                        // The first free record has no free partner after it, so nothing is
                        // spawned this frame.
                        break;
                    }
                    // lw        $a2, 0x0($a2)
                    c.A2 = mem.ReadU32((uint)(c.A2 + (uint)0x0));
                } while (c.A2 != (uint)0x0);
            }
        }
    // Every path ends here. The saved registers are restored from the same slots and SP returns to
    // its value on entry.
    Epilogue:
        // lw        $ra, 0x20($sp)
        c.RA = mem.ReadU32((uint)(c.SP + (uint)0x20));
        // lw        $s3, 0x1c($sp)
        c.S3 = mem.ReadU32((uint)(c.SP + (uint)0x1C));
        // lw        $s2, 0x18($sp)
        c.S2 = mem.ReadU32((uint)(c.SP + (uint)0x18));
        // lw        $s1, 0x14($sp)
        c.S1 = mem.ReadU32((uint)(c.SP + (uint)0x14));
        // lw        $s0, 0x10($sp)
        c.S0 = mem.ReadU32((uint)(c.SP + (uint)0x10));
        // addiu     $sp, $sp, 0x28
        c.SP = (uint)(c.SP + (uint)0x28);
        }
        /// <summary>
        /// This is the same pattern for the distant tree maker: the widescreen pre-hook runs first,
        /// then the routine.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityDistantTreeMaker(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // When Run returns false, EntityDistantTreeMaker_Impl is not called for this frame.
            if (!ZalriVel.Runtime.Context.PreHook.Run(WidescreenPatch.DistantTreeMakerWideHook, c, m)) {
                return;
            }
            // This is reached only when the hook lets the routine run.
            EntityDistantTreeMaker_Impl(c, m);
        }
    }
}
