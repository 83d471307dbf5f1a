using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_nz1
    {
        /// <summary>
        /// Debris entity whose pointer arrives in A0. Setup runs on step 0. Step 1 moves under
        /// gravity each frame, keeps its sprite record in place, and on landing plays a sound,
        /// spawns an effect and destroys itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NZ1_EntityBreakableDebris(CpuContext c, IMemory m)
        {
            // Throws InvalidCastException if the memory object is not a PSMemory.
            PSMemory a = (PSMemory)m;
            bool runUpdate = false;
            bool destroy = false;
            // 0x48-byte frame. S0, S1 and RA are saved at 0x38, 0x3C and 0x40, and 0x10 receives
            // the ground probe result, which must stay clear of the save slots. The restores at
            // the end must match these offsets.
            c.SP -= 0x48;
            a.WriteU32((c.SP + 0x3C), c.S1);
            // S1 keeps the entity pointer across every call below, relying on callees preserving S
            // registers.
            c.S1 = c.A0;
            a.WriteU32((c.SP + 0x40), c.RA);
            a.WriteU32((c.SP + 0x38), c.S0);
            // +0x2C is the step. Zero runs setup.
            c.V1 = a.ReadU16((c.S1 + 0x2C));
            if (c.V1 == 0)
            {
                // addiu        $v0, $zero, 0x1
                c.V0 = (0) + 1;
                // lhu          $v0, 0x30($s1)
                c.V0 = a.ReadU16((c.S1 + 0x30));
                // andi         $v0, $v0, 0x100
                c.V0 = (c.V0 & 0x100);
                // Bit 0x100 of the word at +0x30 picks between the two setup variants.
                if (c.V0 != 0)
                {
                    c.A0 = 2149056512u;
                    // addiu        $a0, $a0, 0xb58
                    c.A0 = (c.A0 + 2904);
                    // jal          InitializeEntity
                    c.RA = 2149214252u;
                    // RA is set to the guest return address before each call so callees that save
                    // or read it see the value hardware would give.
                    InitializeEntity_nz1(c, m);
                    // Only the low 16 bits, 0x800A, reach the field.
                    c.V0 = 0xFFFF800Au;
                    // sh           $v0, 0x54($s1)
                    a.WriteU16((c.S1 + 0x54), (ushort)c.V0);
                    // @this_insn: v0 = 0x5b
                    // ori          $v0, $zero, 0x5b
                    c.V0 = (0) | 0x5B;
                    // sh           $v0, 0x5a($s1)
                    a.WriteU16((c.S1 + 0x5A), (ushort)c.V0);
                    // @this_insn: v0 = 0x22a
                    // ori          $v0, $zero, 0x22a
                    c.V0 = (0) | 0x22A;
                    // sh           $v0, 0x16($s1)
                    a.WriteU16((c.S1 + 0x16), (ushort)c.V0);
                    // @this_insn: v0 = 0x15
                    // ori          $v0, $zero, 0x15
                    c.V0 = (0) | 0x15;
                    // sh           $v0, 0x56($s1)
                    a.WriteU16((c.S1 + 0x56), (ushort)c.V0);
                    // @this_insn: v0 = 0x6a
                    // ori          $v0, $zero, 0x6a
                    c.V0 = (0) | 0x6A;
                    // sh           $v0, 0x24($s1)
                    a.WriteU16((c.S1 + 0x24), (ushort)c.V0);
                    // @this_insn: v0 = 0x100
                    // ori          $v0, $zero, 0x100
                    c.V0 = (0) | 0x100;
                    // sh           $v0, 0x2c($s1)
                    a.WriteU16((c.S1 + 0x2C), (ushort)c.V0);
                }
                else
                {
                    c.A0 = 2149056512u;
                    // addiu        $a0, $a0, 0xb40
                    c.A0 = (c.A0 + 2880);
                    // jal          InitializeEntity
                    c.RA = 2149214320u;
                    InitializeEntity_nz1(c, m);
                    // addiu        $a0, $zero, 0x4
                    c.A0 = (0) + 0x4;
                    c.V0 = 2147745792u;
                    // Function pointer loaded from a fixed table slot and called with A0 = 4 and
                    // A1 = 2. Its 16-bit result is sign-extended, and -1 means no record was
                    // handed out.
                    c.V0 = a.ReadU32((c.V0 - 14408));
                    // addiu        $a1, $zero, 0x2
                    c.A1 = (0) + 0x2;
                    // jal          unknown_dispatcher
                    c.RA = 2149214344u;
                    // The return value comes back in V0.
                    Dispatcher.Call(c, m, c.V0);
                    // sll          $v0, $v0, 16
                    c.V0 = c.V0 << (int)(16 & 0x1F);
                    // sra          $a1, $v0, 16
                    c.A1 = (uint)((int)c.V0 >> (int)(16 & 0x1F));
                    // addiu        $v0, $zero, -0x1
                    c.V0 = uint.MaxValue;
                    // After sign extension a return of 0xFFFF equals 0xFFFFFFFF here. The entity
                    // is then destroyed without ever getting a sprite.
                    if (c.A1 == c.V0)
                    {
                        // sll          $v0, $a1, 1
                        c.V0 = c.A1 << (int)(1 & 0x1F);
                        destroy = true;
                    }
                    else
                    {
                        // sll          $v0, $a1, 1
                        c.V0 = c.A1 << (int)(1 & 0x1F);
                        // addu         $v0, $v0, $a1
                        c.V0 = c.V0 + c.A1;
                        // sll          $v0, $v0, 2
                        c.V0 = c.V0 << (int)(2 & 0x1F);
                        // addu         $v0, $v0, $a1
                        c.V0 = c.V0 + c.A1;
                        // sll          $v0, $v0, 2
                        c.V0 = c.V0 << (int)(2 & 0x1F);
                        // The index is scaled by 52 through shifts and adds (2a+a, *4, +a, *4).
                        // Index 3 gives 156 bytes past the table base. S0 holds that record's
                        // address.
                        c.V1 = 2148007936u;
                        // addiu        $v1, $v1, 0x6fec
                        c.V1 = (c.V1 + 28652);
                        // addu         $s0, $v0, $v1
                        c.S0 = c.V0 + c.V1;
                        // sw           $a1, 0x64($s1)
                        a.WriteU32((c.S1 + 0x64), c.A1);
                        // sw           $s0, 0x7c($s1)
                        a.WriteU32((c.S1 + 0x7C), c.S0);
                        // @this_insn: v1 = 0x800000
                        // ori          $v1, $zero, 0x800000
                        c.V1 = (0) | 0x800000;
                        // lw           $v0, 0x34($s1)
                        c.V0 = a.ReadU32((c.S1 + 0x34));
                        // A0 is set before the field writes because UnkPolyFunc2 takes the record
                        // address.
                        c.A0 = c.S0;
                        // or           $v0, $v0, $v1
                        c.V0 = c.V0 | c.V1;
                        // sw           $v0, 0x34($s1)
                        a.WriteU32((c.S1 + 0x34), c.V0);
                        // jal          UnkPolyFunc2
                        c.RA = 2149214424u;
                        UnkPolyFunc2_nz1(c, m);
                        // @this_insn: v0 = 0x16
                        // addiu        $v0, $zero, 0x16
                        c.V0 = (0) + 0x16;
                        // sh           $v0, 0x1a($s0)
                        a.WriteU16((c.S0 + 0x1A), (ushort)c.V0);
                        // @this_insn: v0 = 0x22e
                        // ori          $v0, $zero, 0x22e
                        c.V0 = (0) | 0x22E;
                        // sh           $v0, 0xe($s0)
                        a.WriteU16((c.S0 + 0xE), (ushort)c.V0);
                        // @this_insn: v0 = 0x98
                        // ori          $v0, $zero, 0x98
                        c.V0 = (0) | 0x98;
                        // sb           $v0, 0x24($s0)
                        a.WriteU8((c.S0 + 0x24), (byte)c.V0);
                        // sb           $v0, 0xc($s0)
                        a.WriteU8((c.S0 + 0xC), (byte)c.V0);
                        // @this_insn: v0 = 0xa7
                        // ori          $v0, $zero, 0xa7
                        c.V0 = (0) | 0xA7;
                        // sb           $v0, 0x30($s0)
                        a.WriteU8((c.S0 + 0x30), (byte)c.V0);
                        // sb           $v0, 0x18($s0)
                        a.WriteU8((c.S0 + 0x18), (byte)c.V0);
                        // lhu          $v0, 0x30($s1)
                        c.V0 = a.ReadU16((c.S1 + 0x30));
                        // sll          $v0, $v0, 4
                        c.V0 = c.V0 << (int)(4 & 0x1F);
                        // addiu        $v0, $v0, -0x7c
                        c.V0 = c.V0 - 124;
                        // addiu        $v1, $v0, 0xf
                        c.V1 = c.V0 + 0xF;
                        // sb           $v1, 0x31($s0)
                        a.WriteU8((c.S0 + 0x31), (byte)c.V1);
                        // sb           $v1, 0x25($s0)
                        a.WriteU8((c.S0 + 0x25), (byte)c.V1);
                        // lw           $v1, 0x0($s0)
                        c.V1 = a.ReadU32((c.S0 + 0x0));
                        // sb           $v0, 0x19($s0)
                        a.WriteU8((c.S0 + 0x19), (byte)c.V0);
                        // sb           $v0, 0xd($s0)
                        a.WriteU8((c.S0 + 0xD), (byte)c.V0);
                        // lhu          $v0, 0x2($s1)
                        c.V0 = a.ReadU16((c.S1 + 0x2));
                        // sh           $v0, 0x14($v1)
                        a.WriteU16((c.V1 + 0x14), (ushort)c.V0);
                        // lw           $v1, 0x0($s0)
                        c.V1 = a.ReadU32((c.S0 + 0x0));
                        // lhu          $v0, 0x6($s1)
                        c.V0 = a.ReadU16((c.S1 + 0x6));
                        // sh           $v0, 0xa($v1)
                        a.WriteU16((c.V1 + 0xA), (ushort)c.V0);
                        // lw           $v0, 0x0($s0)
                        c.V0 = a.ReadU32((c.S0 + 0x0));
                        // addiu        $v1, $zero, 0x10
                        c.V1 = (0) + 0x10;
                        // sh           $v1, 0x1c($v0)
                        a.WriteU16((c.V0 + 0x1C), (ushort)c.V1);
                        // lw           $v0, 0x0($s0)
                        c.V0 = a.ReadU32((c.S0 + 0x0));
                        // sh           $v1, 0x1e($v0)
                        a.WriteU16((c.V0 + 0x1E), (ushort)c.V1);
                        // lw           $v1, 0x0($s0)
                        c.V1 = a.ReadU32((c.S0 + 0x0));
                        // addiu        $v0, $zero, 0x80
                        c.V0 = (0) + 0x80;
                        // sb           $v0, 0x2a($v1)
                        a.WriteU8((c.V1 + 0x2A), (byte)c.V0);
                        // lhu          $v1, 0x24($s1)
                        c.V1 = a.ReadU16((c.S1 + 0x24));
                        // addiu        $v0, $zero, 0x2
                        c.V0 = (0) + 0x2;
                        // sh           $v0, 0x32($s0)
                        a.WriteU16((c.S0 + 0x32), (ushort)c.V0);
                        // sh           $v1, 0x26($s0)
                        a.WriteU16((c.S0 + 0x26), (ushort)c.V1);
                        // jal          unknown_dispatcher
                        c.RA = 2149214588u;
                        // Only the low 3 bits of the result are used, giving k = 0..7. Velocity X
                        // becomes 0x8000 + k*0x1000, so 0x8000 to 0xF000.
                        Dispatcher.Call(c, m, 2149238496u);
                        // andi         $v0, $v0, 0x7
                        c.V0 = (c.V0 & 0x7);
                        // sll          $v0, $v0, 12
                        c.V0 = c.V0 << (int)(12 & 0x1F);
                        // @this_insn: s0 = 0x8000
                        // ori          $s0, $zero, 0x8000
                        c.S0 = (0) | 0x8000;
                        // lhu          $v1, 0x14($s1)
                        c.V1 = a.ReadU16((c.S1 + 0x14));
                        // addu         $v0, $v0, $s0
                        c.V0 = c.V0 + c.S0;
                        // A zero facing value at +0x14 negates velocity X. That branch stores the
                        // positive value and then overwrites it.
                        if (c.V1 != 0)
                        {
                            // sw           $v0, 0x8($s1)
                            a.WriteU32((c.S1 + 0x8), c.V0);
                        }
                        else
                        {
                            // sw           $v0, 0x8($s1)
                            a.WriteU32((c.S1 + 0x8), c.V0);
                            // subu         $v0, $zero, $v0
                            c.V0 = (0) - c.V0;
                            // sw           $v0, 0x8($s1)
                            a.WriteU32((c.S1 + 0x8), c.V0);
                        }
                        // jal          unknown_dispatcher
                        c.RA = 2149214632u;
                        // Velocity Y is k*0x1000 - 0x8000, from -0x8000 to -0x1000, so it always
                        // starts negative.
                        Dispatcher.Call(c, m, 2149238496u);
                        // andi         $v0, $v0, 0x7
                        c.V0 = (c.V0 & 0x7);
                        // sll          $v0, $v0, 12
                        c.V0 = c.V0 << (int)(12 & 0x1F);
                        // subu         $v0, $v0, $s0
                        c.V0 = c.V0 - c.S0;
                        // sw           $v0, 0xc($s1)
                        a.WriteU32((c.S1 + 0xC), c.V0);
                        // The setup frame also moves, updates the sprite and probes the ground.
                        runUpdate = true;
                    }
                }
            }
            else
            {
                // addiu        $v0, $zero, 0x1
                c.V0 = (0) + 1;
                // Only step 1 runs the update. Any other nonzero step does nothing and returns,
                // which includes the 0x100 written by the flagged setup path, so that variant
                // stays idle after its first frame.
                runUpdate = c.V1 == c.V0;
            }
            if (runUpdate)
            {
                // jal          MoveEntity
                c.RA = 2149214656u;
                // Velocity Y at +0xC grows by 0x2000 after each move, so the change shows on the
                // next frame. A start of -0x8000 reaches 0 after 4 frames.
                MoveEntity_nz1(c, m);
                // @this_insn: v0 = 0x2000
                // ori          $v0, $zero, 0x2000
                c.V0 = (0) | 0x2000;
                // lw           $v1, 0xc($s1)
                c.V1 = a.ReadU32((c.S1 + 0xC));
                // lw           $s0, 0x7c($s1)
                c.S0 = a.ReadU32((c.S1 + 0x7C));
                // addu         $v0, $v1, $v0
                c.V0 = c.V1 + c.V0;
                // sw           $v0, 0xc($s1)
                a.WriteU32((c.S1 + 0xC), c.V0);
                // lw           $v1, 0x0($s0)
                c.V1 = a.ReadU32((c.S0 + 0x0));
                // lhu          $v0, 0x2($s1)
                c.V0 = a.ReadU16((c.S1 + 0x2));
                // sh           $v0, 0x14($v1)
                a.WriteU16((c.V1 + 0x14), (ushort)c.V0);
                // lw           $v1, 0x0($s0)
                c.V1 = a.ReadU32((c.S0 + 0x0));
                // lhu          $v0, 0x6($s1)
                c.V0 = a.ReadU16((c.S1 + 0x6));
                // sh           $v0, 0xa($v1)
                a.WriteU16((c.V1 + 0xA), (ushort)c.V0);
                // lhu          $v0, 0x14($s1)
                c.V0 = a.ReadU16((c.S1 + 0x14));
                // The field at +0x1A of the primitive moves by +0x10 or -0x10 per frame depending
                // on facing, wrapping in 16 bits.
                if (c.V0 != 0)
                {
                    // lw           $v1, 0x0($s0)
                    c.V1 = a.ReadU32((c.S0 + 0x0));
                    // lhu          $v0, 0x1a($v1)
                    c.V0 = a.ReadU16((c.V1 + 0x1A));
                    // addiu        $v0, $v0, 0x10
                    c.V0 = (c.V0 + 0x10);
                }
                else
                {
                    // lw           $v1, 0x0($s0)
                    c.V1 = a.ReadU32((c.S0 + 0x0));
                    // lhu          $v0, 0x1a($v1)
                    c.V0 = a.ReadU16((c.V1 + 0x1A));
                    c.V0 = (c.V0 - 0x10);
                }
                // sh           $v0, 0x1a($v1)
                a.WriteU16((c.V1 + 0x1A), (ushort)c.V0);
                // move         $a0, $s0
                // jal          UnkPrimHelper
                c.RA = 2149214772u;
                // A0 is set after RA because the helper takes the sprite record.
                c.A0 = c.S0;
                UnkPrimHelper_nz1(c, m);
                // addiu        $a2, $sp, 0x10
                c.A2 = (c.SP + 0x10);
                // addiu        $a3, $zero, 0x0
                c.A3 = 0;
                // lhu          $a1, 0x6($s1)
                c.A1 = a.ReadU16((c.S1 + 0x6));
                // lh           $a0, 0x2($s1)
                c.A0 = (uint)(short)a.ReadU16((c.S1 + 0x2));
                // Ground probe through a function pointer at X and Y+8 (Y kept as a signed 16-bit
                // value), with A3 = 0. Result flags land at SP+0x10.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32((c.V0 - 14404));
                // addiu        $a1, $a1, 0x8
                c.A1 = (c.A1 + 0x8);
                // sll          $a1, $a1, 16
                c.A1 = c.A1 << (int)(16 & 0x1F);
                // sra          $a1, $a1, 16
                c.A1 = (uint)((int)c.A1 >> (int)(16 & 0x1F));
                // jal          unknown_dispatcher
                c.RA = 2149214812u;
                Dispatcher.Call(c, m, c.V0);
                // lw           $v0, 0x10($sp)
                c.V0 = a.ReadU32((c.SP + 0x10));
                // andi         $v0, $v0, 0x1
                c.V0 = (c.V0 & 0x1);
                // Bit 0 of the first result word means ground was hit.
                if (c.V0 != 0)
                {
                    c.V0 = 2147745792u;
                    // Plays sound 0x683 through a function pointer.
                    c.V0 = a.ReadU32((c.V0 - 14372));
                    // addiu        $a0, $zero, 0x683
                    c.A0 = (0) + 0x683;
                    // jal          unknown_dispatcher
                    c.RA = 2149214852u;
                    Dispatcher.Call(c, m, c.V0);
                    // Searches slots from A0 to A0+0x1780. V0 is the slot found, or 0 when none is
                    // free.
                    c.A0 = 2148007936u;
                    c.A0 = (c.A0 - 10152);
                    // addiu        $a1, $a0, 0x1780
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 2149214868u;
                    Dispatcher.Call(c, m, 2149254028u);
                    // move         $s0, $v0
                    c.S0 = c.V0;
                    // With no free slot no effect is spawned, but the debris is still destroyed.
                    if (c.S0 == 0)
                    {
                        // addiu        $a0, $zero, 0x2
                        c.A0 = (0) + 0x2;
                    }
                    else
                    {
                        // addiu        $a0, $zero, 0x2
                        c.A0 = (0) + 0x2;
                        // move         $a1, $s0
                        c.A1 = c.S0;
                        // jal          CreateEntityFromCurrentEntity
                        c.RA = 2149214888u;
                        // Creates entity 2 in the found slot, then zeroes the new entity's +0x30
                        // word.
                        CreateEntityFromCurrentEntity_nz1(c, m);
                        // sh           $zero, 0x30($s0)
                        a.WriteU16((c.S0 + 0x30), (ushort)0);
                    }
                    // Reached on every landing, whether or not the effect was spawned.
                    destroy = true;
                }
            }
            if (destroy)
            {
                // move         $a0, $s1
                // jal          DestroyEntity
                c.RA = 2149214900u;
                // DestroyEntity takes the entity in A0.
                c.A0 = c.S1;
                DestroyEntity_nz1(c, m);
            }
            // lw           $ra, 0x40($sp)
            c.RA = a.ReadU32((c.SP + 0x40));
            // lw           $s1, 0x3c($sp)
            c.S1 = a.ReadU32((c.SP + 0x3C));
            // lw           $s0, 0x38($sp)
            c.S0 = a.ReadU32((c.SP + 0x38));
            // jr           $ra
            // addiu        $sp, $sp, 0x48
            c.SP = c.SP + 0x48;
            // SP is back to its value on entry.
            return;
        }

        /// <summary>
        /// Zeroes a 4 x 8 block of halfword tiles around the entity whose pointer is read from a
        /// fixed address. The block starts 64 px left of and 32 px above its position plus two
        /// offsets. Nothing is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DropBridgePiece(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // addu         $t0, $zero, $zero
            c.T0 = 0 + 0u;
            // The halfwords at +12430 and +12434 are added to the entity X and Y. The word at
            // +12452 (T1) scales the row.
            c.V0 = 2147942400u;
            c.V0 = c.V0 + 12430;
            c.T1 = c.V0 + 22;
            c.A1 = 2147942400u;
            // Entity pointer loaded from a fixed address. Its X is at +2 and its Y at +6.
            c.A1 = a.ReadU32((c.A1 - 15432));
            // lh           $a0, 0x0($v0)
            c.A0 = (uint)(short)a.ReadU16((c.V0 + 0));
            // lh           $v1, 0x2($a1)
            c.V1 = (uint)(short)a.ReadU16((c.A1 + 2));
            // lh           $v0, 0x6($a1)
            c.V0 = (uint)(short)a.ReadU16((c.A1 + 6));
            // addu         $v1, $v1, $a0
            c.V1 = c.V1 + c.A0;
            c.A0 = 2147942400u;
            c.A0 = (uint)(short)a.ReadU16((c.A0 + 12434));
            // addiu        $t2, $v1, -0x40
            c.T2 = c.V1 - 64;
            // addu         $v0, $v0, $a0
            c.V0 = c.V0 + c.A0;
            // addiu        $a2, $v0, -0x20
            c.A2 = c.V0 - 32;
            // Outer loop runs 4 times, one 16-px row per pass.
            while (true)
            {
                // Polls the runtime for pending interrupts once per pass.
                Interrupts.Poll(c, m);
                // ori          $a1, $zero, 0x0
                c.A1 = (0) | 0x0;
                // sra          $a3, $a2, 4
                c.A3 = (uint)((int)c.A2 >> (int)(4 & 0x1F));
                // addu         $a0, $zero, $t2
                c.A0 = 0 + c.T2;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // lw           $v0, 0x0($t1)
                    c.V0 = a.ReadU32((c.T1 + 0));
                    // mult         $a3, $v0
                    {
                        // mult writes both HI and LO, so both are kept. Only LO is read here.
                        long _r = (long)(int)c.A3 * (long)(int)(c.V0);
                        c.LO = (uint)(_r & 0xFFFFFFFF);
                        c.HI = (uint)(_r >> 32);
                    }
                    // sra          $v1, $a0, 4
                    c.V1 = (uint)((int)c.A0 >> (int)(4 & 0x1F));
                    // addiu        $a0, $a0, 0x10
                    c.A0 = (c.A0 + 0x10);
                    // addiu        $a1, $a1, 0x1
                    c.A1 = (c.A1 + 0x1);
                    // mflo         $v0
                    c.V0 = c.LO;
                    // sll          $v0, $v0, 4
                    c.V0 = c.V0 << (int)(4 & 0x1F);
                    // addu         $v1, $v1, $v0
                    c.V1 = c.V1 + c.V0;
                    // Tile buffer base. The index is doubled because entries are halfwords.
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32((c.V0 + 12420));
                    // sll          $v1, $v1, 1
                    c.V1 = c.V1 << (int)(1 & 0x1F);
                    // addu         $v1, $v1, $v0
                    c.V1 = c.V1 + c.V0;
                    // slti         $v0, $a1, 0x8
                    c.V0 = ((int)c.A1 < (int)((0) | 0x8) ? 1u : 0);
                    // A1 is bumped before the test, so the eighth address leaves the loop and is
                    // cleared by the store after it, giving 8 stores per row and 32 in all.
                    if (c.V0 == 0)
                        break;
                    // sh           $zero, 0x0($v1)
                    a.WriteU16((c.V1 + 0x0), (ushort)0);
                }
                // sh           $zero, 0x0($v1)
                a.WriteU16((c.V1 + 0x0), (ushort)0);
                // addiu        $t0, $t0, 0x1
                c.T0 = (c.T0 + 0x1);
                // slti         $v0, $t0, 0x4
                c.V0 = ((int)c.T0 < (int)((0) | 0x4) ? 1u : 0);
                // Exits after the fourth row.
                if (c.V0 == 0)
                    break;
                // addiu        $a2, $a2, 0x10
                c.A2 = (c.A2 + 0x10);
            }
            c.A2 = (c.A2 + 0x10);
            return;
        }

        /// <summary>
        /// Writes one 8-byte record of four halfwords, chosen by A0, as 2 x 2 tile blocks at two
        /// spots 128 px apart. The first spot is 80 px left of and 32 px above the entity plus the
        /// same offsets DropBridgePiece uses.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BreakBridge(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            // sll          $a0, $a0, 3
            c.A0 = c.A0 << (int)(3 & 0x1F);
            // Record table. A0 << 3 selects the record, so A0 = 2 gives 16 bytes in.
            c.V0 = 2149056512u;
            // addiu        $v0, $v0, 0xef0
            c.V0 = (c.V0 + 3824);
            // addu         $a3, $a0, $v0
            c.A3 = c.A0 + c.V0;
            // addu         $a2, $zero, $zero
            c.A2 = 0 + 0u;
            c.V1 = 2147942400u;
            c.V1 = c.V1 + 12430;
            c.T2 = c.V1 + 22;
            c.A1 = 2147942400u;
            c.A1 = a.ReadU32((c.A1 - 15432));
            // lh           $a0, 0x0($v1)
            c.A0 = (uint)(short)a.ReadU16((c.V1 + 0));
            // lh           $v0, 0x2($a1)
            c.V0 = (uint)(short)a.ReadU16((c.A1 + 2));
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16((c.V1 + 12434));
            // addu         $v0, $v0, $a0
            c.V0 = c.V0 + c.A0;
            // addiu        $t0, $v0, -0x50
            c.T0 = c.V0 - 80;
            // lh           $a0, 0x6($a1)
            c.A0 = (uint)(short)a.ReadU16((c.A1 + 6));
            // lhu          $v0, 0x30($a1)
            c.V0 = a.ReadU16((c.A1 + 48));
            // addu         $a0, $a0, $v1
            c.A0 = c.A0 + c.V1;
            // addiu        $t1, $a0, -0x20
            c.T1 = c.A0 - 32;
            // Params at +0x30 shifted right by 8, minus 1, choose the spot to skip. 0x0100 skips
            // the first, 0x0200 the second, and anything below 0x0100 gives -1 so both are drawn.
            c.V0 = (uint)((int)c.V0 >> (int)(8 & 0x1F));
            // addiu        $a1, $v0, -0x1
            c.A1 = c.V0 - 1;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Only the position advances on the skipped spot.
                if (c.A1 == c.A2)
                {
                    // sra          $v0, $t1, 4
                    c.V0 = (uint)((int)c.T1 >> (int)(4 & 0x1F));
                }
                else
                {
                    // sra          $v0, $t1, 4
                    c.V0 = (uint)((int)c.T1 >> (int)(4 & 0x1F));
                    // lw           $v1, 0x0($t2)
                    c.V1 = a.ReadU32((c.T2 + 0));
                    // mult         $v0, $v1
                    {
                        long _r = (long)(int)c.V0 * (long)(int)(c.V1);
                        c.LO = (uint)(_r & 0xFFFFFFFF);
                        c.HI = (uint)(_r >> 32);
                    }
                    // Sign extension and the 16-bit store keep the bits unchanged.
                    c.A0 = (uint)(short)a.ReadU16((c.A3 + 0));
                    // sra          $v1, $t0, 4
                    c.V1 = (uint)((int)c.T0 >> (int)(4 & 0x1F));
                    // mflo         $v0
                    c.V0 = c.LO;
                    // sll          $v0, $v0, 4
                    c.V0 = c.V0 << (int)(4 & 0x1F);
                    // addu         $v1, $v1, $v0
                    c.V1 = c.V1 + c.V0;
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32((c.V0 + 12420));
                    // sll          $v1, $v1, 1
                    c.V1 = c.V1 << (int)(1 & 0x1F);
                    // addu         $v0, $v1, $v0
                    c.V0 = c.V1 + c.V0;
                    // sh           $a0, 0x0($v0)
                    a.WriteU16((c.V0 + 0x0), (ushort)c.A0);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32((c.V0 + 12420));
                    c.A0 = (uint)(short)a.ReadU16((c.A3 + 2));
                    // addu         $v0, $v1, $v0
                    c.V0 = c.V1 + c.V0;
                    // sh           $a0, 0x2($v0)
                    a.WriteU16((c.V0 + 0x2), (ushort)c.A0);
                    // +0xC0 bytes is 96 entries past the first pair. The second pair of the record
                    // goes there.
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32((c.V0 + 12420));
                    c.A0 = (uint)(short)a.ReadU16((c.A3 + 4));
                    // addu         $v0, $v1, $v0
                    c.V0 = c.V1 + c.V0;
                    // sh           $a0, 0xc0($v0)
                    a.WriteU16((c.V0 + 0xC0), (ushort)c.A0);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32((c.V0 + 12420));
                    c.A0 = (uint)(short)a.ReadU16((c.A3 + 6));
                    // addu         $v1, $v1, $v0
                    c.V1 = c.V1 + c.V0;
                    // sh           $a0, 0xc2($v1)
                    a.WriteU16((c.V1 + 0xC2), (ushort)c.A0);
                }
                // addiu        $a2, $a2, 0x1
                c.A2 = (c.A2 + 0x1);
                // slti         $v0, $a2, 0x2
                c.V0 = ((int)c.A2 < (int)((0) | 0x2) ? 1u : 0);
                // Two passes. T0 moves 0x80 px to the right each time.
                if (c.V0 == 0)
                    break;
                // addiu        $t0, $t0, 0x80
                c.T0 = (c.T0 + 0x80);
            }
            c.T0 = (c.T0 + 0x80);
            return;
        }
    }
}
