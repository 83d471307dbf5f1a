using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled {
    public static partial class SoTN_bo1 {
        // 0x152804CC: entity_explosion
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityExplosion(CpuContext c, IMemory m) {
            // Per-frame update of an explosion entity at A0, kept in S0. A step of zero at +0x2C
            // means the first frame: the fields are set up and per-type data is picked. Any other
            // step only advances and animates. The cast throws if m is not a PSMemory.
            var memory = (PSMemory)m;
            
            // 0x152804CC: addiu $sp, $sp, -0x18
            c.SP = c.SP - 24;
            // 0x152804D0: sw          $s0, 0x10($sp)
            memory.WriteU32(c.SP + 16, c.S0);
            // 0x152804D4: add         $s0, $a0, $zero
            c.S0 = c.A0;
            // 0x152804D8: sw          $ra, 0x14($sp)
            memory.WriteU32(c.SP + 20, c.RA);
            // 0x152804DC: lhu         $v0, 0x2c($s0)
            c.V0 = memory.ReadU16(c.S0 + 44);
            // 0x152804E0: bne         $v0, $zero, L152804fc
            if (c.V0 == 0) {
                // A0 is built as upper half plus offset and is the only argument
                // BO1_InitializeEntity gets here.
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2724;
                // 0x152804F0: jal         func_bo1_152833E4
                c.RA = 2149240856;
                // The stores after this call go through S0, so they rely on S0 still holding the
                // entity when it returns.
                BO1_InitializeEntity(c, m);

                // 0x152804F8: addiu       $v0, $zero, 0x2
                c.V0 = 0u + 2;
                // 0x152804FC: sh          $v0, 0x54($s0)
                memory.WriteU16(c.S0 + 84, (ushort)c.V0);
                // 0x15280500: lhu         $v0, 0x30($s0)
                c.V0 = memory.ReadU16(c.S0 + 48);
                // 0x15280504: addiu       $v1, $zero, 0x30
                c.V1 = 0u + 48;
                // 0x15280508: sh          $zero, 0x50($s0)
                memory.WriteU16(c.S0 + 80, (ushort)(0u));
                // 0x1528050C: sh          $zero, 0x52($s0)
                memory.WriteU16(c.S0 + 82, (ushort)(0u));
                // 0x15280510: andi        $v0, $v0, 0xf0
                c.V0 = c.V0 & 240;
                // 0x15280514: bne         $v0, $zero, L1528052c
                if (c.V0 == 0) {
                    // 0x1528051C: sb          $v1, 0x18($s0)
                    memory.WriteU8(c.S0 + 24, (byte)c.V1);
                } else {
                    // 0x15280528: sb          $v1, 0x18($s0)
                    memory.WriteU8(c.S0 + 24, (byte)c.V1);
                    // This overwrites the 48 just stored. When bits 4–7 of +0x30 are set, +0x18
                    // ends at 16 and +0x16 is set as well.
                    c.V0 = 0u + 33173;
                    memory.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 0u + 16;
                    memory.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                // 0x1528052C: lhu         $v0, 0x30($s0)
                c.V0 = memory.ReadU16(c.S0 + 48);
                // 0x15280534: andi        $v0, $v0, 0xff00
                c.V0 = c.V0 & 65280;
                // 0x15280538: beq         $v0, $zero, L15280544
                // 0x1528053C: srl         $v0, $v0, 8
                c.V0 = c.V0 >> 8;
                // A zero high byte leaves +0x24 as it was. A value of 0x0305 in +0x30 stores 3.
                if (c.V0 != 0) {
                    // 0x15280540: sh          $v0, 0x24($s0)
                    memory.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                // The high byte and bits 4–7 are used above, so +0x30 may be cut to its low nibble
                // only after them. For example, 0x0312 becomes 2.
                c.V0 = memory.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 15;
                // 0x15280550: sh          $v0, 0x30($s0)
                memory.WriteU16(c.S0 + 48, (ushort)c.V0);
                // 0x15280554: lhu         $v0, 0x30($s0)
                c.V0 = memory.ReadU16(c.S0 + 48);
                // 0x1528055C: sll         $v0, $v0, 2
                c.V0 = c.V0 << 2;
                // +0x30 is now 0–15, so this reads one of 16 words at offset 6440, 4 bytes apart.
                // Type 2 reads offset 6448.
                c.At = 2149056512;
                // 0x15280564: addu        $at, $at, $v0
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 6440);
                // 0x15280570: sw          $v0, 0xc($s0)
                memory.WriteU32(c.S0 + 12, c.V0);
            } else {
                // 0x1528057C: lw          $v0, 0x4($s0)
                c.V0 = memory.ReadU32(c.S0 + 4);
                // 0x15280580: lw          $a0, 0xc($s0)
                c.A0 = memory.ReadU32(c.S0 + 12);
                // 0x15280584: lhu         $v1, 0x30($s0)
                c.V1 = memory.ReadU16(c.S0 + 48);
                // 0x15280588: addu        $v0, $v0, $a0
                c.V0 = c.V0 + c.A0;
                // 0x1528058C: sll         $v1, $v1, 2
                c.V1 = c.V1 << 2;
                // 0x15280590: sw          $v0, 0x4($s0)
                memory.WriteU32(c.S0 + 4, c.V0);
                // On later frames +4 gains +0xC as a 32-bit wrapping add. The same 0–15 type picks
                // the first argument from the word table at offset 6612.
                c.At = 2149056512;
                // 0x15280598: addu        $at, $at, $v1
                c.At = c.At + c.V1;
                c.A0 = memory.ReadU32(c.At + 6612);
                // 0x152805A0: add         $a1, $s0, $zero
                c.A1 = c.S0;
                // 0x152805A4: jal         func_bo1_1528326C
                c.RA = 2149241024;
                // A zero in V0 after this call ends the explosion. Any other value keeps it for
                // another frame.
                BO1_AnimateEntity(c, m);

                // 0x152805AC: bne         $v0, $zero, L15280618
                if (c.V0 == 0) {
                    // 0x152805B4: add         $a0, $s0, $zero
                    c.A0 = c.S0;
                    // 0x152805B8: jal         func_bo1_15282FD0
                    c.RA = 2149241040;
                    DestroyEntity_bo1(c, m);
                }
            }
            // 0x15280618: lw          $ra, 0x14($sp)
            c.RA = memory.ReadU32(c.SP + 20);
            // 0x1528061C: lw          $s0, 0x10($sp)
            c.S0 = memory.ReadU32(c.SP + 16);
            // 0x15280620: jr          $ra
            // 0x15280624: addiu       $sp, $sp, 0x18
            c.SP = c.SP + 24;
        }


        // 0x152816E0: blink_item
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_BlinkItem(CpuContext c, IMemory m) {
            // Sets four corner positions and twelve bytes in the 52-byte record chosen by +0x64 of
            // A0. The corners lie 7 units either side of x (+2) and y (+6), so the square is 14
            // wide. Stores keep only 16 bits, so x = 3 puts 0xFFFC on the left.
            var memory = (PSMemory)m;
            
            // 0x152816E0: lhu         $a2, 0x2($a0)
            c.A2 = memory.ReadU16(c.A0 + 2);
            // 0x152816E4: lw          $v1, 0x64($a0)
            c.V1 = memory.ReadU32(c.A0 + 100);
            // 0x152816E8: addiu       $a3, $a2, -0x7
            c.A3 = c.A2 - 7;
            // 0x152816EC: addiu       $a2, $a2, 0x7
            c.A2 = c.A2 + 7;
            // 0x152816F0: sll         $v0, $v1, 1
            c.V0 = c.V1 << 1;
            // 0x152816F4: addu        $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // 0x152816F8: sll         $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // 0x152816FC: addu        $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // 0x15281700: sll         $v0, $v0, 2
            c.V0 = c.V0 << 2;
            // The record address is base plus index × 52, computed as ((i·3)·4 + i)·4. Index 2
            // gives offset 104.
            c.V1 = 2148007936;
            // 0x15281708: addiu       $v1, $v1, 0x6fec
            c.V1 = c.V1 + 28652;
            // 0x1528170C: addu        $t0, $v0, $v1
            c.T0 = c.V0 + c.V1;
            // 0x15281710: sh          $a3, 0x20($t0)
            memory.WriteU16(c.T0 + 32, (ushort)c.A3);
            // 0x15281714: sh          $a3, 0x8($t0)
            memory.WriteU16(c.T0 + 8, (ushort)c.A3);
            // 0x15281718: sh          $a2, 0x2c($t0)
            memory.WriteU16(c.T0 + 44, (ushort)c.A2);
            // 0x1528171C: sh          $a2, 0x14($t0)
            memory.WriteU16(c.T0 + 20, (ushort)c.A2);
            // 0x15281720: lhu         $v0, 0x6($a0)
            c.V0 = memory.ReadU16(c.A0 + 6);
            // 0x15281724: andi        $a1, $a1, 0x2
            c.A1 = c.A1 & 2;
            // 0x15281728: addiu       $v1, $v0, -0x7
            c.V1 = c.V0 + unchecked((uint)(-7));
            // 0x1528172C: addiu       $v0, $v0, 0x7
            c.V0 = c.V0 + 7;
            // 0x15281730: sh          $v1, 0x16($t0)
            memory.WriteU16(c.T0 + 22, (ushort)c.V1);
            // 0x15281734: sh          $v1, 0xa($t0)
            memory.WriteU16(c.T0 + 10, (ushort)c.V1);
            // 0x15281738: sh          $v0, 0x2e($t0)
            memory.WriteU16(c.T0 + 46, (ushort)c.V0);
            // 0x1528173C: bne         $a1, $zero, L15281754
            if (c.A1 == 0) {
                // 0x15281744: sh          $v0, 0x22($t0)
                memory.WriteU16(c.T0 + 34, (ushort)c.V0);
                // Only bit 1 of A1 matters: clear gives 128 and set gives 255, written to all
                // twelve bytes. With a count falling by one per call, the value flips every two
                // calls, e.g. 6 gives 255 and 4 gives 128.
                c.V0 = 0u + 128;
            } else {
                // 0x15281754: sh          $v0, 0x22($t0)
                memory.WriteU16(c.T0 + 34, (ushort)c.V0);
                // 0x15281758: addiu       $v0, $zero, 0xff
                c.V0 = 0u + 255;
            }
            // 0x1528175C: sb          $v0, 0x2a($t0)
            memory.WriteU8(c.T0 + 42, (byte)c.V0);
            // 0x15281760: sb          $v0, 0x1e($t0)
            memory.WriteU8(c.T0 + 30, (byte)c.V0);
            // 0x15281764: sb          $v0, 0x12($t0)
            memory.WriteU8(c.T0 + 18, (byte)c.V0);
            // 0x15281768: sb          $v0, 0x6($t0)
            memory.WriteU8(c.T0 + 6, (byte)c.V0);
            // 0x1528176C: sb          $v0, 0x29($t0)
            memory.WriteU8(c.T0 + 41, (byte)c.V0);
            // 0x15281770: sb          $v0, 0x1d($t0)
            memory.WriteU8(c.T0 + 29, (byte)c.V0);
            // 0x15281774: sb          $v0, 0x11($t0)
            memory.WriteU8(c.T0 + 17, (byte)c.V0);
            // 0x15281778: sb          $v0, 0x5($t0)
            memory.WriteU8(c.T0 + 5, (byte)c.V0);
            // 0x1528177C: sb          $v0, 0x28($t0)
            memory.WriteU8(c.T0 + 40, (byte)c.V0);
            // 0x15281780: sb          $v0, 0x1c($t0)
            memory.WriteU8(c.T0 + 28, (byte)c.V0);
            // 0x15281784: sb          $v0, 0x10($t0)
            memory.WriteU8(c.T0 + 16, (byte)c.V0);
            // 0x15281788: sb          $v0, 0x4($t0)
            memory.WriteU8(c.T0 + 4, (byte)c.V0);
            // 0x1528178C: jr          $ra
        }


        // 0x15283AA0: entity_prize_drop
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO1_EntityEquipItemDrop(CpuContext c, IMemory m) {
            // Per-frame update of a dropped item, driven by the step at +0x2C. S2 keeps +0x30
            // without bit 15, which the wait step tests on its own. S2 chooses the table rows read
            // later.
            var memory = (PSMemory)m;
            
            // 0x15283AA0: addiu       $sp, $sp, -0x60
            c.SP = c.SP - 96;
            // 0x15283AA4: sw          $s0, 0x40($sp)
            memory.WriteU32(c.SP + 64, c.S0);
            // 0x15283AA8: add         $s0, $a0, $zero
            c.S0 = c.A0;
            // 0x15283AAC: sw          $ra, 0x58($sp)
            memory.WriteU32(c.SP + 88, c.RA);
            // 0x15283AB0: sw          $s5, 0x54($sp)
            memory.WriteU32(c.SP + 84, c.S5);
            // 0x15283AB4: sw          $s4, 0x50($sp)
            memory.WriteU32(c.SP + 80, c.S4);
            // 0x15283AB8: sw          $s3, 0x4c($sp)
            memory.WriteU32(c.SP + 76, c.S3);
            // 0x15283ABC: sw          $s2, 0x48($sp)
            memory.WriteU32(c.SP + 72, c.S2);
            // 0x15283AC0: sw          $s1, 0x44($sp)
            memory.WriteU32(c.SP + 68, c.S1);
            // 0x15283AC4: lhu         $v1, 0x30($s0)
            c.V1 = memory.ReadU16(c.S0 + 48);
            // 0x15283AC8: lhu         $v0, 0x2c($s0)
            c.V0 = memory.ReadU16(c.S0 + 44);
            // 0x15283ACC: addiu       $v0, $v0, -0x2
            c.V0 = c.V0 + unchecked((uint)(-2));
            // 0x15283AD0: sltiu       $v0, $v0, 0x3
            c.V0 = (uint)(c.V0 < 3 ? 1 : 0);
            // 0x15283AD8: andi        $s2, $v1, 0x7fff
            c.S2 = c.V1 & 32767;
            // The unsigned test of step − 2 < 3 holds only for steps 2, 3 and 4, because steps 0
            // and 1 wrap to a huge value. In those three steps a nonzero byte at +0x48 forces step
            // 5.
            if (c.V0 != 0) {
                // 0x15283ADC: lbu         $v0, 0x48($s0)
                c.V0 = memory.ReadU8(c.S0 + 72);
                // 5 is loaded either way but stored only when +0x48 is nonzero.
                if (c.V0 == 0) {
                    // 0x15283AE4: addiu       $v0, $zero, 0x5
                    c.V0 = 0u + 5;
                } else {
                    // 0x15283AF0: addiu       $v0, $zero, 0x5
                    c.V0 = 0u + 5;
                    // 0x15283AF4: sh          $v0, 0x2c($s0)
                    memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
            }
            // 0x15283AF8: lhu         $v1, 0x2c($s0)
            c.V1 = memory.ReadU16(c.S0 + 44);
            // 0x15283AFC: addiu       $v0, $zero, 0x6
            c.V0 = 0u + 6;
            // 0x15283B00: sltu        $v0, $v1, $v0
            c.V0 = (uint)(c.V1 < c.V0 ? 1 : 0);
            // Steps 6 and up skip every state and only run the blink update.
            if (c.V0 == 0) {
                // 0x15283B08: sll         $v0, $v1, 2
                c.V0 = c.V1 << 2;
            } else {
                // 0x15283B14: sll         $v0, $v1, 2
                c.V0 = c.V1 << 2;
                // Steps 0–5 pick one of six words at this base plus 3104. Step 3 reads offset
                // 3116.
                c.At = 2149187584;
                // 0x15283B1C: addu        $at, $at, $v0
                c.At = c.At + c.V0;
                // 0x15283B20: lw          $v0, 0xc20($at)
                c.V0 = memory.ReadU32(c.At + 3104);

                // 0x15283B28: jr          $v0
                int RECOMP_V0 = (int)c.V0;
                // Targets are matched by address, so the table contents decide which label a step
                // reaches.
                if (RECOMP_V0 == unchecked((int) 2149241352u)) {
                    goto StateSpawn;
                }
                if (RECOMP_V0 == unchecked((int) 2149241440u)) {
                    goto StateReserveSlot;
                }
                if (RECOMP_V0 == unchecked((int) 2149241992u)) {
                    goto StateFall;
                }
                if (RECOMP_V0 == unchecked((int) 2149242220u)) {
                    goto StateWait;
                }
                if (RECOMP_V0 == unchecked((int) 2149242328u)) {
                    goto StateBlinkOut;
                }
                if (RECOMP_V0 == unchecked((int) 2149242440u)) {
                    goto StateCollect;
                }
                // Any other entry is called through the dispatcher, and the method returns right
                // after.
                Dispatcher.Call(c, m, c.V0);
                return;

            StateSpawn:
                c.V0 = 2147745792;
                // A nonzero global word here sets the entity up another way and leaves through the
                // epilogue with no blink update.
                c.V0 = memory.ReadU32(c.V0 - 13920);
                // 0x15283B40: add         $a0, $zero, $zero
                c.A0 = 0u + 0;
                if (c.V0 != 0) {
                    c.V0 = 2149253120;
                    c.V0 = c.V0 - 14476;
                    memory.WriteU32(c.S0 + 40, c.V0);
                    c.V0 = 0u + 3;
                    // +0x30 is cleared after S2 was taken from it, so S2 keeps the old value for
                    // the rest of this call.
                    memory.WriteU16(c.S0 + 48, (ushort)(0u));
                    memory.WriteU16(c.S0 + 38, (ushort)c.V0);
                    c.RA = 2149241400;
                    Dispatcher.Call(c, m, 2149225976);
                    // The first call got A0 = 0, and the second one gets the entity.
                    c.A0 = c.S0;
                    c.RA = 2149241408;
                    Dispatcher.Call(c, m, 2149238644);
                    goto Epilogue;
                }
                c.A0 = 2149056512;
                c.A0 = c.A0 + 2712;
                // 0x15283BA0: jal         func_bo1_152833E4
                c.RA = 2149241432;
                BO1_InitializeEntity(c, m);
                // 0x15283BAC: sh          $zero, 0x7c($s0)
                memory.WriteU16(c.S0 + 124, (ushort)(0u));
                // The blink count at +0x7C starts at zero. Steps 0 and 1 skip the draw anyway.
                goto BlinkUpdate;

            StateReserveSlot:
                // 0x15283BB0: addiu       $a2, $sp, 0x10
                c.A2 = c.SP + 16;
                // 0x15283BB4: lh          $a0, 0x2($s0)
                c.A0 = (uint)(int)(short)memory.ReadU16(c.S0 + 2);
                // 0x15283BB8: lh          $a1, 0x6($s0)
                c.A1 = (uint)(int)(short)memory.ReadU16(c.S0 + 6);
                // Probe at the entity's signed x and y. A2 points at the scratch word at SP+16,
                // where the result is read afterwards.
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14404);
                // 0x15283BC4: add         $a3, $zero, $zero
                c.A3 = 0u + 0;
                c.RA = 2149241472;
                Dispatcher.Call(c, m, c.V0);

                // 0x15283BD0: lw          $v0, 0x10($sp)
                c.V0 = memory.ReadU32(c.SP + 16);
                // 0x15283BD8: andi        $v0, $v0, 0x7
                c.V0 = c.V0 & 7;
                // Any of bits 0–2 set in the probe result destroys the drop before it takes a slot
                // or a record.
                if (c.V0 != 0) {
                    c.S1 = 0u + 0;
                    goto Destroy;
                }
                // 0x15283BE4: add         $s1, $zero, $zero
                c.S1 = 0u + 0;
                // Slot table of 32 halfwords, where zero means free. The release step writes here
                // too, through the index saved at +0x8C.
                c.S5 = 2149253120;
                c.S5 = c.S5 + 9084;
                // 0x15283BF0: sll         $v0, $s1, 16
                c.V0 = c.S1 << 16;
                while (true) {
                    // Polled once per slot tested, at most 32 times.
                    Interrupts.Poll(c, m);
                    // 0x15283BF4: sra         $v0, $v0, 15
                    c.V0 = (uint)((int)c.V0 >> 15);
                    // 0x15283BF8: addu        $v0, $v0, $s5
                    c.V0 = c.V0 + c.S5;
                    c.V0 = memory.ReadU16(c.V0);
                    if (c.V0 == 0) {
                        c.V0 = c.S1 + 1;
                        goto SlotScanDone;
                    }
                    // 0x15283C08: addiu       $v0, $s1, 0x1
                    c.V0 = c.S1 + 1;
                    // 0x15283C0C: add         $s1, $v0, $zero
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    // 0x15283C14: sra         $v0, $v0, 16
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // 0x15283C18: slti        $v0, $v0, 0x20
                    c.V0 = (uint)((int)c.V0 < (int)32 ? 1 : 0);
                    // When all 32 slots are in use, S1 is left at 32, which fails the check below
                    // and destroys the drop.
                    if (c.V0 == 0) {
                        break;
                    }
                    // 0x15283C20: sll         $v0, $s1, 16
                    c.V0 = c.S1 << 16;
                }
            SlotScanDone:
                // 0x15283C48: sll         $v0, $s1, 16
                c.V0 = c.S1 << 16;
                // 0x15283C4C: sra         $s4, $v0, 16
                c.S4 = (uint)((int)c.V0 >> 16);
                // 0x15283C50: slti        $v0, $s4, 0x20
                c.V0 = (uint)((int)c.S4 < (int)32 ? 1 : 0);
                if (c.V0 != 0) {
                    // 0x15283C5C: lh          $v0, 0x94($s0)
                    c.V0 = (uint)(int)(short)memory.ReadU16(c.S0 + 148);
                    // 0x15283C68: add         $a0, $v0, $zero
                    c.A0 = c.V0;
                    // A nonzero +0x94 (n) sets bit (n−1)&7 of byte (n−1)>>3 in the global byte
                    // array at −16484. For n = 10 that is byte 1, mask 2. Zero marks nothing.
                    if (c.V0 != 0) {
                        c.A0 = c.A0 + unchecked((uint)(-1));
                        // 0x15283C70: sll         $a1, $a0, 16
                        c.A1 = c.A0 << 16;
                        // 0x15283C74: sra         $a1, $a1, 19
                        c.A1 = (uint)((int)c.A1 >> 19);
                        // 0x15283C78: andi        $a0, $a0, 0x7
                        c.A0 = c.A0 & 7;
                        // 0x15283C7C: addiu       $v0, $zero, 0x1
                        c.V0 = 0u + 1;
                        c.At = 2147745792;
                        // 0x15283C84: addu        $at, $at, $a1
                        c.At = c.At + c.A1;
                        // 0x15283C88: lbu         $v1, -0x4064($at)
                        c.V1 = memory.ReadU8(c.At - 16484);
                        // 0x15283C8C: sllv        $v0, $v0, $a0
                        c.V0 = c.V0 << ((int)c.A0 & 31);
                        // 0x15283C90: or          $v1, $v1, $v0
                        c.V1 = c.V1 | c.V0;
                        c.At = 2147745792;
                        // 0x15283C98: addu        $at, $at, $a1
                        c.At = c.At + c.A1;
                        // 0x15283C9C: sb          $v1, -0x4064($at)
                        memory.WriteU8(c.At - 16484, (byte)c.V1);
                    }
                    // 0x15283CAC: addiu       $a0, $zero, 0x4
                    c.A0 = 0u + 4;
                    // Asks for a record with arguments 4 and 1. The low 16 bits of the result,
                    // sign-extended, become the record index.
                    c.V0 = 2147745792;
                    c.V0 = memory.ReadU32(c.V0 - 14408);
                    // 0x15283CB4: addiu       $a1, $zero, 0x1
                    c.A1 = 0u + 1;
                    c.RA = 2149241664;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.S3 = (uint)((int)c.V0 >> 16);
                    // 0x15283CC0: addiu       $v0, $zero, -0x1
                    c.V0 = 0u + unchecked((uint)(-1));
                    // 0x15283CC8: lui         $v1, 0x80
                    c.V1 = 8388608;
                    // −1 destroys the drop. The free slot found above has not been written yet, so
                    // the slot table is unchanged.
                    if (c.S3 != c.V0) {
                        goto SlotReserved;
                    }
                }
                c.A0 = c.S0;
                c.RA = 2149241692;
                DestroyEntity_bo1(c, m);
                goto Epilogue;

            // From here the drop owns a slot and a record. +0x64 holds the record index used by
            // BlinkItem and the blink-out step, +0x8C holds the slot index, and bit 23 of +0x34 is
            // set. The slot halfword gets 480, marking it busy.
            SlotReserved:
                // 0x15283CCC: lw          $v0, 0x34($s0)
                c.V0 = memory.ReadU32(c.S0 + 52);
                // 0x15283CD4: sw          $s3, 0x64($s0)
                memory.WriteU32(c.S0 + 100, c.S3);
                // 0x15283CD8: or          $v0, $v0, $v1
                c.V0 = c.V0 | c.V1;
                // 0x15283CDC: sw          $v0, 0x34($s0)
                memory.WriteU32(c.S0 + 52, c.V0);
                // 0x15283CE0: sll         $v0, $s4, 1
                c.V0 = c.S4 << 1;
                // 0x15283CE4: addu        $v0, $v0, $s5
                c.V0 = c.V0 + c.S5;
                // 0x15283CE8: addiu       $v1, $zero, 0x1e0
                c.V1 = 0u + 480;
                // 0x15283CEC: sh          $v1, 0x0($v0)
                memory.WriteU16(c.V0, (ushort)c.V1);
                // 0x15283CF0: andi        $v1, $s2, 0xffff
                c.V1 = c.S2 & 65535;
                // 0x15283CF4: sltiu       $v0, $v1, 0xa9
                c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
                // 0x15283CFC: sh          $s1, 0x8c($s0)
                memory.WriteU16(c.S0 + 140, (ushort)c.S1);
                // Ids below 169 read 52-byte rows of the first global table, e.g. id 3 is offset
                // 156, with halfwords at +44/+46. Ids from 169 on subtract 169 and read 32-byte
                // rows of the second table, e.g. id 170 is offset 32, with halfwords at +24/+26.
                if (c.V0 != 0) {
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 2147745792;
                    c.V1 = memory.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = memory.ReadU16(c.V0 + 44);
                    c.A1 = memory.ReadU16(c.V0 + 46);
                } else {
                    // 0x15283D00: addiu       $s2, $s2, -0xa9
                    c.S2 = c.S2 + unchecked((uint)(-169));
                    // 0x15283D04: andi        $v0, $s2, 0xffff
                    c.V0 = c.S2 & 65535;
                    c.V1 = 2147745792;
                    c.V1 = memory.ReadU32(c.V1 - 14284);
                    // 0x15283D10: sll         $v0, $v0, 5
                    c.V0 = c.V0 << 5;
                    c.V0 = c.V0 + c.V1;
                    c.A0 = memory.ReadU16(c.V0 + 24);
                    c.A1 = memory.ReadU16(c.V0 + 26);
                }
                // The two row halfwords go to this call, with the slot index as the third
                // argument.
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14292);
                // 0x15283D40: add         $a2, $s4, $zero
                c.A2 = c.S4;
                c.RA = 2149241848;
                Dispatcher.Call(c, m, c.V0);

                // Same record address as in BlinkItem, using the index just stored in +0x64. Slot
                // s sets bytes from (s&7)·16 and (s&0x18)·2: slot 9 gives 17/31 and 145/159. +0x0E
                // gets s + 464 and +0x32 gets 6.
                c.V0 = c.S3 << 1;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S3;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                // 0x15283D60: addiu       $v1, $v1, 0x6fec
                c.V1 = c.V1 + 28652;
                // 0x15283D64: addu        $a3, $v0, $v1
                c.A3 = c.V0 + c.V1;
                // 0x15283D68: add         $v1, $s1, $zero
                c.V1 = c.S1;
                // 0x15283D6C: andi        $a0, $v1, 0x7
                c.A0 = c.V1 & 7;
                // 0x15283D70: sll         $a0, $a0, 4
                c.A0 = c.A0 << 4;
                // 0x15283D74: ori         $a1, $a0, 0x1
                c.A1 = c.A0 | 1;
                // 0x15283D78: ori         $a0, $a0, 0xf
                c.A0 = c.A0 | 15;
                // 0x15283D7C: andi        $v1, $v1, 0x18
                c.V1 = c.V1 & 24;
                // 0x15283D80: sll         $v1, $v1, 1
                c.V1 = c.V1 << 1;
                // 0x15283D84: ori         $a2, $v1, 0x81
                c.A2 = c.V1 | 129;
                // 0x15283D88: ori         $v1, $v1, 0x8f
                c.V1 = c.V1 | 143;
                // 0x15283D8C: addiu       $v0, $zero, 0x1a
                c.V0 = 0u + 26;
                // 0x15283D90: sh          $v0, 0x1a($a3)
                memory.WriteU16(c.A3 + 26, (ushort)c.V0);
                // 0x15283D94: addiu       $v0, $s1, 0x1d0
                c.V0 = c.S1 + 464;
                // 0x15283D98: sb          $v1, 0x31($a3)
                memory.WriteU8(c.A3 + 49, (byte)c.V1);
                // 0x15283D9C: sb          $v1, 0x25($a3)
                memory.WriteU8(c.A3 + 37, (byte)c.V1);
                // 0x15283DA0: addiu       $v1, $zero, 0x80
                c.V1 = 0u + 128;
                // 0x15283DA4: sh          $v0, 0xe($a3)
                memory.WriteU16(c.A3 + 14, (ushort)c.V0);
                // 0x15283DA8: addiu       $v0, $zero, 0x6
                c.V0 = 0u + 6;
                // 0x15283DAC: sb          $a1, 0x24($a3)
                memory.WriteU8(c.A3 + 36, (byte)c.A1);
                // 0x15283DB0: sb          $a1, 0xc($a3)
                memory.WriteU8(c.A3 + 12, (byte)c.A1);
                // 0x15283DB4: sb          $a0, 0x30($a3)
                memory.WriteU8(c.A3 + 48, (byte)c.A0);
                // 0x15283DB8: sb          $a0, 0x18($a3)
                memory.WriteU8(c.A3 + 24, (byte)c.A0);
                // 0x15283DBC: sb          $a2, 0x19($a3)
                memory.WriteU8(c.A3 + 25, (byte)c.A2);
                // 0x15283DC0: sb          $a2, 0xd($a3)
                memory.WriteU8(c.A3 + 13, (byte)c.A2);
                // 0x15283DC4: sh          $v1, 0x26($a3)
                memory.WriteU16(c.A3 + 38, (ushort)c.V1);
                // 0x15283DC8: sh          $v0, 0x32($a3)
                memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                // 0x15283DD0: lhu         $v0, 0x2c($s0)
                c.V0 = memory.ReadU16(c.S0 + 44);
                // 0x15283DD4: sh          $v1, 0x7c($s0)
                memory.WriteU16(c.S0 + 124, (ushort)c.V1);
                // V0 holds the current step here, so the step advances by one. +0x7C was set to
                // 128 for the blink countdown.
                goto AdvanceState;

            // A negative +0xC probes 7 units above, and a hit on bits 0 or 2 there zeroes +0xC.
            StateFall:
                c.V0 = memory.ReadU32(c.S0 + 12);
                c.A2 = c.SP + 16;
                if ((int)c.V0 < 0) {
                    c.A3 = 0u + 0;
                    c.A0 = (uint)(int)(short)memory.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(int)(short)memory.ReadU16(c.S0 + 6);
                    c.V0 = 2147745792;
                    c.V0 = memory.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 + unchecked((uint)(-7));
                    c.RA = 2149242040;
                    Dispatcher.Call(c, m, c.V0);

                    // 0x15283EA4: lw          $v0, 0x10($sp)
                    c.V0 = memory.ReadU32(c.SP + 16);
                    // 0x15283EAC: andi        $v0, $v0, 0x5
                    c.V0 = c.V0 & 5;
                    if (c.V0 != 0) {
                        memory.WriteU32(c.S0 + 12, (0u));
                    }
                }
                // 0x15283EC0: jal         func_bio_80046EC4
                c.RA = 2149242072;
                // Runs every frame of this step, between the upward and downward probes.
                Dispatcher.Call(c, m, 2149223788);

                // 0x15283ED0: addiu       $a2, $sp, 0x10
                c.A2 = c.SP + 16;
                // 0x15283ECC: addiu       $a3, $zero, 0x0
                c.A3 = 0u + 0;
                // 0x15283ED4: lh          $a0, 0x2($s0)
                c.A0 = (uint)(int)(short)memory.ReadU16(c.S0 + 2);
                // 0x15283ED8: lh          $a1, 0x6($s0)
                c.A1 = (uint)(int)(short)memory.ReadU16(c.S0 + 6);
                // Probe 7 units below the entity.
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14404);
                // 0x15283EE4: addiu       $a1, $a1, 0x7
                c.A1 = c.A1 + 7;
                c.RA = 2149242108;
                Dispatcher.Call(c, m, c.V0);

                // 0x15283EF0: lw          $v0, 0x10($sp)
                c.V0 = memory.ReadU32(c.SP + 16);
                // 0x15283EF8: andi        $v0, $v0, 0x5
                c.V0 = c.V0 & 5;
                if (c.V0 != 0) {
                    // 0x15283F04: lw          $v0, 0xc($s0)
                    c.V0 = memory.ReadU32(c.S0 + 12);
                    // Lands only when there is contact below and +0xC is above zero. Landing
                    // clears +8 and +0xC, sets the wait count +0x80 to 240, moves y by the
                    // halfword at SP+40 and advances the step.
                    if ((int)c.V0 > 0) {
                        // 0x15283F10: addiu       $v0, $zero, 0xf0
                        c.V0 = 0u + 240;
                        // 0x15283F14: sw          $zero, 0x8($s0)
                        memory.WriteU32(c.S0 + 8, (0u));
                        // 0x15283F18: sw          $zero, 0xc($s0)
                        memory.WriteU32(c.S0 + 12, (0u));
                        // 0x15283F20: lhu         $a0, 0x28($sp)
                        c.A0 = memory.ReadU16(c.SP + 40);
                        // 0x15283F28: lhu         $v1, 0x2c($s0)
                        c.V1 = memory.ReadU16(c.S0 + 44);
                        // 0x15283F1C: sb          $v0, 0x80($s0)
                        memory.WriteU8(c.S0 + 128, (byte)c.V0);
                        // 0x15283F2C: lhu         $v0, 0x6($s0)
                        c.V0 = memory.ReadU16(c.S0 + 6);
                        // 0x15283F30: addiu       $v1, $v1, 0x1
                        c.V1 = c.V1 + 1;
                        // 0x15283F34: addu        $v0, $v0, $a0
                        c.V0 = c.V0 + c.A0;
                        // 0x15283F38: sh          $v0, 0x6($s0)
                        memory.WriteU16(c.S0 + 6, (ushort)c.V0);
                        // 0x15283F3C: sh          $v1, 0x2c($s0)
                        memory.WriteU16(c.S0 + 44, (ushort)c.V1);
                        goto Landed;
                    }
                    c.V0 = 0u + 240;
                }
                // 0x15283F44: jal         func_bio_80046F14
                c.RA = 2149242196;
                // Runs only when the item did not land this frame.
                Dispatcher.Call(c, m, 2149223836);

            // Reached every frame of this step, landed or not.
            Landed:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 6428;
                // 0x15283F54: addiu       $a1, $zero, 0x2
                c.A1 = 0u + 2;
                c.RA = 2149242212;
                Dispatcher.Call(c, m, 2149226772);
                goto BlinkUpdate;

            // BO1_PrizeDropFall2 runs first. While bit 15 of +0x30 is set the countdown is
            // skipped, so the step does not advance.
            StateWait:
                // 0x15283F70: addiu       $a0, $zero, 0x1
                c.A0 = 0u + 1;
                // 0x15283F6C: jal         func_bo1_152833AC
                c.RA = 2149242228;
                BO1_PrizeDropFall2(c, m);
                // 0x15283F74: lhu         $v0, 0x30($s0)
                c.V0 = memory.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 32768;
                // 0x15283F84: addiu       $v1, $zero, 0x10
                c.V1 = 0u + 16;
                if (c.V0 != 0) {
                    goto ReleaseSlot;
                }
                // 0x15283F88: lbu         $v0, 0x80($s0)
                c.V0 = memory.ReadU8(c.S0 + 128);
                // 0x15283F90: addiu       $v0, $v0, -0x1
                c.V0 = c.V0 + unchecked((uint)(-1));
                // 0x15283F94: sb          $v0, 0x80($s0)
                memory.WriteU8(c.S0 + 128, (byte)c.V0);
                // 0x15283F98: andi        $v0, $v0, 0xff
                c.V0 = c.V0 & 255;
                // 80 is stored only when the count reaches zero and becomes the blink-out length.
                // From 240 the wait takes 240 calls. A count of 0 on entry wraps to 255.
                c.V1 = 0u + 80;
                if (c.V0 != 0) {
                    goto BlinkUpdate;
                }
                // 0x15283FA4: lhu         $v0, 0x2c($s0)
                c.V0 = memory.ReadU16(c.S0 + 44);
                // 0x15283FAC: sb          $v1, 0x80($s0)
                memory.WriteU8(c.S0 + 128, (byte)c.V1);
            // Shared by the reserve and wait steps, and V0 must hold the current step on arrival.
            AdvanceState:
                c.V0 = c.V0 + 1;
                memory.WriteU16(c.S0 + 44, (ushort)c.V0);
                goto BlinkUpdate;

            // Writes V1 (16) over this drop's slot halfword, indexed by +0x8C from the same base
            // as S5.
            ReleaseSlot:
                // 0x15284248: lh          $v0, 0x8c($s0)
                c.V0 = (uint)(int)(short)memory.ReadU16(c.S0 + 140);
                // 0x15284250: sll         $v0, $v0, 1
                c.V0 = c.V0 << 1;
                c.At = 2149253120;
                // 0x15284258: addu        $at, $at, $v0
                c.At = c.At + c.V0;
                memory.WriteU16(c.At + 9084, (ushort)c.V1);
                goto BlinkUpdate;

            StateBlinkOut:
                c.A0 = 0u + 1;
                c.RA = 2149242336;
                BO1_PrizeDropFall2(c, m);
                c.V0 = memory.ReadU8(c.S0 + 128);
                // Adding 255 subtracts 1 in the low byte: 80 becomes 335, stored as 79. At zero
                // the drop is destroyed.
                c.A0 = c.V0 + 255;
                c.V0 = c.A0;
                memory.WriteU8(c.S0 + 128, (byte)c.V0);
                c.V0 = c.V0 & 255;
                if (c.V0 == 0) {
                    goto Destroy;
                }
                c.V1 = memory.ReadU32(c.S0 + 100);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 28652;
                c.A3 = c.V0 + c.V1;
                // Bit 1 of A0 equals bit 1 of the stored count, so +0x32 of the record switches
                // between 8 and 2 every two calls.
                c.V0 = c.A0 & 2;
                if (c.V0 != 0) {
                    c.V0 = 0u + 8;
                    memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                    goto BlinkUpdate;
                }
                c.V0 = 0u + 2;
                memory.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto BlinkUpdate;

            // A nonzero word here triggers a call with the word after it, then is cleared so it
            // fires once.
            StateCollect:
                c.S1 = 2148073472;
                c.S1 = c.S1 + 29712;
                c.V0 = memory.ReadU32(c.S1);
                if (c.V0 != 0) {
                    c.A0 = 2148073472;
                    c.A0 = memory.ReadU32(c.A0 + 29716);
                    c.V0 = 2147745792;
                    c.V0 = memory.ReadU32(c.V0 - 14412);
                    c.RA = 2149242492;
                    Dispatcher.Call(c, m, c.V0);
                    memory.WriteU32(c.S1, (0u));
                }
                c.V0 = 2147745792;
                c.V0 = memory.ReadU32(c.V0 - 14372);
                c.A0 = 0u + 1660;
                c.RA = 2149242516;
                Dispatcher.Call(c, m, c.V0);

                c.A0 = c.S2 & 65535;
                c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
                // Same row choice as in the reserve step. A1 is 0 for the first table and 2 for
                // the second, and A0 is the row index.
                if (c.V0 != 0) {
                    c.V0 = c.A0 << 1;
                    c.A1 = 0u + 0;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V1 = 2147745792;
                    c.V1 = memory.ReadU32(c.V1 - 14288);
                    c.V0 = c.V0 << 2;
                } else {
                    c.S2 = c.S2 + unchecked((uint)(-169));
                    c.A0 = c.S2 & 65535;
                    c.A1 = 0u + 2;
                    c.V1 = 2147745792;
                    c.V1 = memory.ReadU32(c.V1 - 14284);
                    c.V0 = c.A0 << 5;
                }
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792;
                c.V1 = memory.ReadU32(c.V1 - 14260);
                // The row's first word is kept in S1 so it survives the next call and goes to
                // BO1_BottomCornerText with 1.
                c.S1 = memory.ReadU32(c.V0);
                c.RA = 2149242612;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = c.S1;
                c.A1 = 0u + 1;
                c.RA = 2149242624;
                BO1_BottomCornerText(c, m);

            // Also reached from a probe hit in the reserve step and from the end of blink-out.
            Destroy:
                c.A0 = c.S0;
                c.RA = 2149242632;
                DestroyEntity_bo1(c, m);
            }

        // Steps 0 and 1 skip the draw. The count at +0x7C drops by one per frame and stops at
        // zero, after which BlinkItem keeps writing 128.
        BlinkUpdate:
            c.V0 = memory.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 < 2 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = memory.ReadU16(c.S0 + 124);
                if (c.V0 != 0) {
                    c.V0 = memory.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 + unchecked((uint)(-1));
                    memory.WriteU16(c.S0 + 124, (ushort)c.V0);
                }
                c.A1 = memory.ReadU16(c.S0 + 124);
                c.A0 = c.S0;
                c.RA = 2149242696;
                BO1_BlinkItem(c, m);
            }

        // Restores each saved register from the offset it was written to and frees the 96-byte
        // frame.
        Epilogue:
            c.RA = memory.ReadU32(c.SP + 88);
            c.S5 = memory.ReadU32(c.SP + 84);
            c.S4 = memory.ReadU32(c.SP + 80);
            c.S3 = memory.ReadU32(c.SP + 76);
            c.S2 = memory.ReadU32(c.SP + 72);
            c.S1 = memory.ReadU32(c.SP + 68);
            c.S0 = memory.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }


    }
}
