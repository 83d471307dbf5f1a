using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;

namespace Recompiled
{
    public static partial class SoTN_no1
    {
        #region SoTN_no1

        /// <summary>
        /// Sets up and animates the entity whose address arrives in A0. The u16 at entity+0x30
        /// selects a 20-byte entry in the table at 0x80180B94; for example, index 3 gives 3*20 =
        /// 60, which is address 0x80180BD0. S0, S1 and RA are saved in a 32-byte stack frame and
        /// restored on both exits.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void NO1_EntityBackgroundBlock(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is not a PSMemory.
            PSMemory __mem = (PSMemory)m;

            // Prologue
            c.SP = (uint)((int)c.SP - 32);
            // The early return after DestroyEntity_no1 restores from these same offsets (0x10,
            // 0x14, 0x18), so both exits must change together with this frame.
            __mem.WriteU32(c.SP + 16u, (uint)c.S0);
            c.S0 = c.A0;
            __mem.WriteU32(c.SP + 24u, (uint)c.RA);
            __mem.WriteU32(c.SP + 20u, (uint)c.S1);

            // lhu       $v1, 0x30($s0)
            c.V1 = (uint)__mem.ReadU16(c.S0 + 0x30u);
            // lhu       $a0, 0x2C($s0)
            c.A0 = (uint)__mem.ReadU16(c.S0 + 0x2Cu);
            // sll       $v0, $v1, 2
            c.V0 = (uint)(c.V1 << 2);
            // addu      $v0, $v0, $v1
            c.V0 = c.V0 + c.V1;
            // sll       $v0, $v0, 2
            c.V0 = (uint)(c.V0 << 2);
            // lui       $v1, 0x8018
            c.V1 = 0x80180000u;
            // addiu     $v1, $v1, 0xB94
            c.V1 = c.V1 + 0x0B94u;
            // A nonzero u16 at entity+0x2C skips setup. S1 is set on both paths because
            // AnimateEntity_no1 reads from the table entry on every call.
            if (c.A0 != 0)
            {
                // addu      $s1, $v0, $v1
                c.S1 = (uint)(c.V0 + c.V1);
            }
            else
            {
                // addu      $s1, $v0, $v1
                c.S1 = (uint)(c.V0 + c.V1);
                // lui       $a0, 0x8018
                c.A0 = 0x80180000u;
                // addiu     $a0, $a0, 0x9B0
                c.A0 = c.A0 + 0x09B0u;
                // RA is set to the address after each call, which is the value the called routine
                // finds in its return register.
                c.RA = 0x801B4D0Cu;
                InitializeEntity_no1(c, m);
                // lhu       $v0, 0x0($s1)
                c.V0 = (uint)__mem.ReadU16(c.S1 + 0x0u);
                // sh        $v0, 0x54($s0)
                __mem.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                // lhu       $v0, 0x2($s1)
                c.V0 = (uint)__mem.ReadU16(c.S1 + 0x2u);
                // sh        $v0, 0x24($s0)
                __mem.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                // lhu       $v0, 0x4($s1)
                c.V0 = (uint)__mem.ReadU16(c.S1 + 0x4u);
                // sh        $v0, 0x5A($s0)
                __mem.WriteU16(c.S0 + 0x5Au, (ushort)c.V0);
                // lhu       $v0, 0x6($s1)
                c.V0 = (uint)__mem.ReadU16(c.S1 + 0x6u);
                // sh        $v0, 0x16($s0)
                __mem.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                // lbu       $v0, 0x8($s1)
                c.V0 = (uint)__mem.ReadU8(c.S1 + 0x8u);
                // sb        $v0, 0x19($s0)
                __mem.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                // lbu       $v0, 0xA($s1)
                c.V0 = (uint)__mem.ReadU8(c.S1 + 0xAu);
                // sb        $v0, 0x18($s0)
                __mem.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                // lw        $v0, 0xC($s1)
                c.V0 = __mem.ReadU32(c.S1 + 0xCu);
                // Only a nonzero word from entry+0xC replaces entity+0x34. A zero leaves whatever
                // InitializeEntity_no1 stored there.
                if (c.V0 != 0)
                {
                    // sw        $v0, 0x34($s0)
                    __mem.WriteU32(c.S0 + 0x34u, c.V0);
                }
                // lhu       $v1, 0x30($s0)
                c.V1 = (uint)__mem.ReadU16(c.S0 + 0x30u);
                // ori       $v0, $zero, 0x6
                c.V0 = 6u;
                // The extra setup runs only for index 6. The path that skips it still sets A0 to
                // 1.
                if (c.V1 != c.V0)
                {
                    // ori       $a0, $zero, 0x1
                    c.A0 = 1u;
                }
                else
                {
                    // ori       $a0, $zero, 0x1
                    c.A0 = 1u;
                    // lui       $v0, 0x8004
                    c.V0 = 0x80040000u;
                    // lw        $v0, -0x3848($v0)
                    c.V0 = (uint)__mem.ReadU32(c.V0 - 0x3848u);
                    // ori       $a1, $zero, 0x1
                    c.A1 = 1u;
                    c.RA = 0x801B4D8Cu;
                    // Calls through the pointer stored at 0x8003C7B8 with A0=1 and A1=1. Only the
                    // low 16 bits of the returned V0 are used, sign-extended.
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // sll       $v0, $v0, 16
                    c.V0 = (uint)(c.V0 << 16);
                    // sra       $a0, $v0, 16
                    c.A0 = (uint)((int)c.V0 >> 16);
                    // addiu     $v0, $zero, -0x1
                    c.V0 = 0xFFFFFFFFu;
                    // The comparison is with 0xFFFFFFFF after sign extension, so a low half of
                    // 0xFFFF counts as -1. Any other result is stored at entity+0x64 and used as
                    // an index with a 52-byte stride from 0x80076FEC; for example, 2 gives 104,
                    // which is 0x80077054. The -48 and -40 offsets wrap when stored as u16.
                    if (c.A0 != c.V0)
                    {
                        // lui       $v1, 0x80
                        c.V1 = 0x00800000u;
                    }
                    else
                    {
                        // lui       $v1, 0x80
                        c.V1 = 0x00800000u;
                        // move      $a0, $s0
                        c.A0 = (uint)c.S0;
                        // On -1 the entity is destroyed and the routine returns at once, so no
                        // animation or print happens this call.
                        c.RA = 0x801B4DA8u;
                        DestroyEntity_no1(c, m);
                        c.RA = __mem.ReadU32(c.SP + 0x18u);
                        c.S1 = __mem.ReadU32(c.SP + 0x14u);
                        c.S0 = __mem.ReadU32(c.SP + 0x10u);
                        c.SP = (uint)((int)c.SP + 32);
                        return;
                    }
                    // lw        $v0, 0x34($s0)
                    c.V0 = __mem.ReadU32(c.S0 + 0x34u);
                    // sw        $a0, 0x64($s0)
                    __mem.WriteU32(c.S0 + 0x64u, c.A0);
                    // or        $v0, $v0, $v1
                    c.V0 = c.V0 | c.V1;
                    // sll       $v1, $a0, 1
                    c.V1 = (uint)(c.A0 << 1);
                    // addu      $v1, $v1, $a0
                    c.V1 = c.V1 + c.A0;
                    // sll       $v1, $v1, 2
                    c.V1 = (uint)(c.V1 << 2);
                    // addu      $v1, $v1, $a0
                    c.V1 = c.V1 + c.A0;
                    // sll       $v1, $v1, 2
                    c.V1 = (uint)(c.V1 << 2);
                    // sw        $v0, 0x34($s0)
                    __mem.WriteU32(c.S0 + 0x34u, c.V0);
                    // lui       $v0, 0x8008
                    c.V0 = 0x80080000u;
                    // addiu     $v0, $v0, 0x6FEC
                    c.V0 = c.V0 + 0x6FECu;
                    // addu      $v1, $v1, $v0
                    c.V1 = c.V1 + c.V0;
                    // ori       $v0, $zero, 0x30
                    c.V0 = 0x30u;
                    // sb        $v0, 0xC($v1)
                    __mem.WriteU8(c.V1 + 0xCu, (byte)c.V0);
                    // ori       $v0, $zero, 0x50
                    c.V0 = 0x50u;
                    // sb        $v0, 0xD($v1)
                    __mem.WriteU8(c.V1 + 0xDu, (byte)c.V0);
                    // ori       $v0, $zero, 0x10
                    c.V0 = 0x10u;
                    // sb        $v0, 0x6($v1)
                    __mem.WriteU8(c.V1 + 0x6u, (byte)c.V0);
                    // sb        $v0, 0x5($v1)
                    __mem.WriteU8(c.V1 + 0x5u, (byte)c.V0);
                    // sb        $v0, 0x4($v1)
                    __mem.WriteU8(c.V1 + 0x4u, (byte)c.V0);
                    // lhu       $v0, 0x2($s0)
                    c.V0 = (uint)__mem.ReadU16(c.S0 + 0x2u);
                    // addiu     $v0, $v0, -0x30
                    c.V0 = (uint)((int)c.V0 + -48);
                    // sh        $v0, 0x8($v1)
                    __mem.WriteU16(c.V1 + 0x8u, (ushort)c.V0);
                    // lhu       $v0, 0x6($s0)
                    c.V0 = (uint)__mem.ReadU16(c.S0 + 0x6u);
                    // addiu     $v0, $v0, -0x28
                    c.V0 = (uint)((int)c.V0 + -40);
                    // sh        $v0, 0xA($v1)
                    __mem.WriteU16(c.V1 + 0xAu, (ushort)c.V0);
                    // lhu       $v0, 0x24($s0)
                    c.V0 = (uint)__mem.ReadU16(c.S0 + 0x24u);
                    // ori       $a0, $zero, 0x2
                    c.A0 = 2u;
                    // sh        $a0, 0x32($v1)
                    __mem.WriteU16(c.V1 + 0x32u, (ushort)c.A0);
                    // addiu     $v0, $v0, -0x1
                    c.V0 = (uint)((int)c.V0 + -1);
                    // sh        $v0, 0x26($v1)
                    __mem.WriteU16(c.V1 + 0x26u, (ushort)c.V0);
                }
            }
            // lw        $a0, 0x10($s1)
            c.A0 = __mem.ReadU32(c.S1 + 0x10u);
            // move      $a1, $s0
            c.A1 = (uint)c.S0;
            // Runs every call, including the one that just did setup, with A0 = the word at
            // entry+0x10 and A1 = the entity.
            c.RA = 0x801B4E40u;
            AnimateEntity_no1(c, m);
            // lhu       $a1, 0x24($s0)
            c.A1 = (uint)__mem.ReadU16(c.S0 + 0x24u);
            // lui       $a0, 0x801B
            c.A0 = 0x801B0000u;
            // addiu     $a0, $a0, 0x4668
            c.A0 = c.A0 + 0x4668u;
            // Prints the u16 at entity+0x24 using the format at 0x801B4668.
            c.RA = 0x801B4E54u;
            SoTN_main.FntPrint(c, m);
            // lw        $ra, 0x18($sp)
            c.RA = __mem.ReadU32(c.SP + 0x18u);
            // lw        $s1, 0x14($sp)
            c.S1 = __mem.ReadU32(c.SP + 0x14u);
            // lw        $s0, 0x10($sp)
            c.S0 = __mem.ReadU32(c.SP + 0x10u);
            // addiu     $sp, $sp, 0x20
            c.SP = (uint)((int)c.SP + 32);
            return;
        }

        /// <summary>
        /// Returns 1 in V0 only if the entity in A0 is within 24 units of the u16 at 0x800733DA on
        /// the first axis and within 32 units of the u16 at 0x800733DE on the second. Otherwise it
        /// returns 0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityIsNearPlayer_no1(CpuContext c, IMemory m)
        {
            PSMemory __mem = (PSMemory)m;

            // lui       $v0, 0x8007
            c.V0 = 0x80070000u;
            // lhu       $v0, 0x33DA($v0)
            c.V0 = (uint)__mem.ReadU16(c.V0 + 0x33DAu);
            // lhu       $v1, 0x2($a0)
            c.V1 = (uint)__mem.ReadU16(c.A0 + 0x2u);
            // subu      $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            // sll       $v0, $v0, 16
            c.V0 = (uint)(c.V0 << 16);
            // sra       $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);
            // The difference is cut to 16 signed bits before taking its absolute value; for
            // example, 100 - 120 gives -20, which becomes 20.
            if ((int)c.V0 < 0)
            {
                // subu      $v0, $zero, $v0
                c.V0 = (uint)(0 - (int)c.V0);
            }
            // sll       $v0, $v0, 16
            c.V0 = (uint)(c.V0 << 16);
            // sra       $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);
            // slti      $v0, $v0, 0x19
            c.V0 = (uint)((int)c.V0 < 25 ? 1 : 0);
            // If the first axis fails, it returns 0 without reading the second axis.
            if (c.V0 == 0)
            {
                // move      $v0, $zero
                c.V0 = c.V0 ^ c.V0;
                return;
            }
            // lui       $v0, 0x8007
            c.V0 = 0x80070000u;
            // lhu       $v0, 0x33DE($v0)
            c.V0 = (uint)__mem.ReadU16(c.V0 + 0x33DEu);
            // lhu       $v1, 0x6($a0)
            c.V1 = (uint)__mem.ReadU16(c.A0 + 0x6u);
            // subu      $v0, $v0, $v1
            c.V0 = (uint)((int)c.V0 - (int)c.V1);
            // sll       $v0, $v0, 16
            c.V0 = (uint)(c.V0 << 16);
            // sra       $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);
            // The second axis uses the same steps as the first, but with a limit of 32 instead of
            // 24.
            if ((int)c.V0 < 0)
            {
                // subu      $v0, $zero, $v0
                c.V0 = (uint)(0 - (int)c.V0);
            }
            // sll       $v0, $v0, 16
            c.V0 = (uint)(c.V0 << 16);
            // sra       $v0, $v0, 16
            c.V0 = (uint)((int)c.V0 >> 16);
            // slti      $v0, $v0, 0x21
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0);
            return;
        }

        #endregion
    }
}
