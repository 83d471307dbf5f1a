/*
 * Entity helpers for a register-level CPU model: each method takes its arguments in A0–A3, returns
 * its result in V0, builds its own frame on the emulated stack at SP, and restores S registers and
 * RA before returning, so every SP decrement must be matched by an increment. Many methods load a
 * pointer from one fixed global word (lui 0x801B, lw -0x3C48) and read or write fields of the
 * record it points to: halfwords at +2 and +6, words at +8 and +12, and the +44/+46 pair. Angle
 * helpers wrap ratan2, rcos, rsin and a 256-entry halfword table. Other methods scan a slot range,
 * step a value toward a target, fill a record from a table, and probe points through a callback.
 * Callers set RA before each call, as a jal would.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled;

public static partial class SoTN_rbo4 {
    /// <summary>
    /// Scans 188-byte slots from A0 up to, but not including, A1 for the first slot whose halfword
    /// at +38 is zero. That slot is passed to DestroyEntity_rbo4 and its address is returned in V0;
    /// if none is found, V0 is 0. For example, A0 = 0x1000 and A1 = 0x1000 + 3*188 checks the slots
    /// at 0x1000, 0x10BC and 0x1178.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_AllocEntity(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // The 24-byte frame holds S0 at +16 and RA at +20; both are reloaded at label_801A0320 on
        // every exit path.
        c.SP = c.SP - 24;
        _p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        // This first comparison lets an empty or inverted range (A0 >= A1) skip the loop and
        // return 0. Both branches save RA.
        c.V0 = c.S0 < c.A1 ? 1u : 0u;
        if(c.V0 == 0) {
            _p.WriteU32(c.SP + 20, c.RA);
        }
        else {
            _p.WriteU32(c.SP + 20, c.RA);
            do {
                // Interrupt poll
                Interrupts.Poll(c, m);
                // lhu $v0, 0x26($s0)
                c.V0 = _p.ReadU16(c.S0 + 38);
                // A zero halfword at +38 is the free-slot test. S0 is callee-saved, so it still
                // holds the slot address after the call.
                if(c.V0 == 0) {
                    // move $a0, $s0
                    c.A0 = c.S0;
                    // RA receives the address just past the call site, mirroring the jal this call
                    // models.
                    c.RA = 0x8019CAC4;
                    DestroyEntity_rbo4(c, m);
                    // move $v0, $s0
                    c.V0 = c.S0;
                    goto label_801A0320;
                }
                // addiu $s0, $s0, 0xBC
                c.S0 = c.S0 + 188;
                // sltu $v0, $s0, $a1
                c.V0 = c.S0 < c.A1 ? 1u : 0u;
            } while(c.V0 != 0);
        }
        // Reached only when the loop runs off the end of the range, or never starts.
        c.V0 = 0;
        // Common exit: the found-slot path jumps here with V0 already set to the slot address.
        label_801A0320:
        c.RA = _p.ReadU32(c.SP + 20);
        c.S0 = _p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Looks up a signed halfword in a 256-entry table at 0x801A0C60, indexed by the low byte of
    /// A0. It multiplies that entry by the sign-extended low 16 bits of A1 and returns the low 32
    /// bits of the product in V0. For example, entry -100 and A1 = 3 give -300, so V0 = 0xFFFFFED4.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019CAF4(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // andi $a0, $a0, 0xFF
        c.A0 = c.A0 & 255u;
        // sll $a0, $a0, 1
        c.A0 = c.A0 << 1;
        // lui $at, 0x801A
        c.At = 2149056512u;
        // addu $at, $at, $a0
        c.At = (uint)(c.At + c.A0);
        // lh $v0, 0xC60($at)
        c.V0 = (uint)(short)_p.ReadU16(c.At + 3168);
        // sll $a1, $a1, 0x10
        c.A1 = c.A1 << 16;
        // sra $a1, $a1, 0x10
        c.A1 = (uint)((int)c.A1 >> 16);
        // mult $v0, $a1
        ulong _mult = (ulong)(int)c.V0 * (ulong)(int)c.A1;
        // Both halves are stored so that LO and HI end up as a signed mult leaves them. Casting
        // through int sign-extends each factor to 64 bits, so the HI half is correct for negative
        // factors as well.
        c.LO = (uint)_mult;
        c.HI = (uint)((_mult) >> 32);
        // mflo $v0
        c.V0 = c.LO;
        return;
    }
    /// <summary>
    /// Returns the same sign-extended table entry as func_8019CAF4, with no multiply. Masking A0 to
    /// a byte and doubling it keeps the offset within 0..510.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019CB20(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // andi $a0, $a0, 0xFF
        c.A0 = c.A0 & 255u;
        // sll $a0, $a0, 1
        c.A0 = c.A0 << 1;
        // lui $at, 0x801A
        c.At = 2149056512u;
        // addu $at, $at, $a0
        c.At = (uint)(c.At + c.A0);
        // lh $v0, 0xC60($at)
        c.V0 = (uint)(short)_p.ReadU16(c.At + 3168);
        return;
    }
    /// <summary>
    /// Fills the words at +8 and +12 of the record behind the global pointer. The +8 word is the
    /// table product for the angle byte in A0 and the magnitude in A1. The +12 word uses the same
    /// magnitude with the angle index lowered by 64, a quarter of the 256-step index range,
    /// wrapping within the byte. For example, angle 0x10 uses index 0xD0 for the second lookup.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_SetEntityVelocityFromAngle(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // Allocate 32 bytes to stack
        c.SP = c.SP - 32;
        // S0 and S1 are saved because they carry the angle and the magnitude across the two calls.
        _p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255u;
        _p.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1 << 16;
        // The magnitude is sign-extended from 16 bits once and reused for both lookups.
        c.S1 = (uint)((int) c.S1 >> 16);
        _p.WriteU32(c.SP + 24, c.RA);
        c.A1 = c.S1;
        c.RA = 0x8019CB64;
        func_8019CAF4(c, m);
        // The subtraction can go below zero; the following & 255 wraps it back into the table's
        // index range.
        c.S0 = c.S0 - 64;
        c.A0 = c.S0 & 255u;
        // The record pointer is reloaded from the global word after each call rather than kept in
        // a register.
        c.V1 = 2147942400u;
        c.V1 = (uint) _p.ReadU32(c.V1 - 15432);
        c.A1 = c.S1;
        _p.WriteU32(c.V1 + 8, c.V0);
        c.RA = 0x8019CB80;
        func_8019CAF4(c, m);
        c.V1 = 2147942400u;
        c.V1 = (uint) _p.ReadU32(c.V1 - 15432);
        _p.WriteU32(c.V1 + 12, c.V0);
        c.RA = _p.ReadU32(c.SP + 24);
        c.S1 = _p.ReadU32(c.SP + 20);
        c.S0 = _p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 32);
        return;
    }
    /// <summary>
    /// Swaps the two arguments and sign-extends each from 16 bits before calling ratan2. It then
    /// shifts the result right by 4 (arithmetic), adds 64, and keeps the low byte. For example, a
    /// ratan2 result of 1024 becomes 64 and then 128, while -1024 becomes -64 and then 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_Ratan2Shifted(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // Allocate 24 bytes to stack
        c.SP = c.SP - 24;
        _p.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int) c.A1 >> 16);
        c.A1 = (uint)((int) c.V0 >> 16);
        c.RA = 0x8019CBC4;
        SoTN_main.ratan2(c, m);
        // An arithmetic shift keeps negative angles negative before the +64 offset; the mask then
        // wraps them into 0..255.
        c.V0 = (uint)((int) c.V0 >> 4);
        c.V0 = c.V0 + 64;
        c.V0 = c.V0 & 255u;
        c.RA = _p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Computes the differences of the halfwords at +2 and at +6 between the record in A1 and the
    /// record in A0, passes them to the routine at 0x8019CBA8 through Dispatcher, and keeps the low
    /// byte of its result.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_GetAngleBetweenEntitiesShifted(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // Allocate 24 bytes to stack
        c.SP = c.SP - 24;
        _p.WriteU32(c.SP + 16, c.RA);
        // The loads are zero-extended, but only the low 16 bits of each difference survive the
        // shift pair. For example, 90 - 100 still becomes -10 after sign extension.
        c.V0 = (uint)(_p.ReadU16(c.A1 + 2));
        c.A2 = (uint)(_p.ReadU16(c.A0 + 2));
        c.A1 = (uint)(_p.ReadU16(c.A1 + 6));
        c.V1 = (uint)(_p.ReadU16(c.A0 + 6));
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int) c.V0 >> 16);
        c.A1 = (uint)((int) c.A1 >> 16);
        c.RA = 0x8019CC14;
        {
            // The routine is reached by address through Dispatcher.Call rather than by a direct C#
            // call; A0 holds the +2 difference and A1 the +6 difference.
            Dispatcher.Call(c, m, 0x8019CBA8);
        }
        c.V0 = c.V0 & 255u;
        c.RA = _p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Same as RBO4_GetAngleBetweenEntitiesShifted, but the first point is the (A0, A1) pair from
    /// the caller and the second is the +2/+6 fields of the record behind the global pointer. The
    /// record's fields are subtracted from the caller's values, and the byte result comes from the
    /// routine at 0x8019CBA8.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_GetAnglePointToEntityShifted(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // lui $v0, 0x801B
        c.V0 = 2147942400u;
        // lw $v0, -0x3C48($v0)
        c.V0 = (uint) _p.ReadU32(c.V0 - 15432);
        // addiu $sp, $sp, -0x18
        c.SP = (uint)(c.SP - 24);
        // sw $ra, 0x10($sp)
        _p.WriteU32(c.SP + 16, c.RA);
        // lh $v1, 2($v0)
        c.V1 = (uint)(_p.ReadU16(c.V0 + 2));
        // lh $v0, 6($v0)
        c.V0 = (uint)(_p.ReadU16(c.V0 + 6));
        // subu $a0, $a0, $v1
        c.A0 = c.A0 - c.V1;
        // subu $a1, $a1, $v0
        c.A1 = c.A1 - c.V0;
        // sll $a0, $a0, 0x10
        c.A0 = c.A0 << 16;
        // sll $a1, $a1, 0x10
        c.A1 = c.A1 << 16;
        // sra $a0, $a0, 0x10
        c.A0 = (uint)((int) c.A0 >> 16);
        // sra $a1, $a1, 0x10
        c.A1 = (uint)((int) c.A1 >> 16);
        // jal 0x8019CBA8
        c.RA = 0x8019CC5C;
        {
            // The differences are already sign-extended to 16 bits, matching what the same call
            // expects in RBO4_GetAngleBetweenEntitiesShifted.
            Dispatcher.Call(c, m, 0x8019CBA8);
        }
        // andi $v0, $v0, 0xFF
        c.V0 = c.V0 & 255u;
        // lw $ra, 0x10($sp)
        c.RA = _p.ReadU32(c.SP + 16);
        // addiu $sp, $sp, 0x18
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Moves the byte value A1 toward the target A2 by the step A0, treating values as points on a
    /// 256-step circle. When the step is not smaller than the remaining distance, it returns the
    /// target's low byte.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_AdjustValueWithinThreshold(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        // The direction comes from the sign of the difference's low byte, so the shorter way round
        // the circle is chosen. For example, A1 = 250 and A2 = 10 give -240, whose low byte is
        // 0x10, which is positive.
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        if((int)(c.V0) >= 0) {
            c.A1 = c.A2;
        }
        else {
            c.A1 = c.A2;
            // A negative low byte means the distance is the negated difference. Both paths then
            // mask the distance to a byte at label_801A0518.
            c.V0 = 0 - c.A2;
            goto label_801A0518;
        }
        c.V0 = c.A1;
        label_801A0518:
        c.V1 = c.V0 & 255u;
        c.V0 = c.A0 & 255u;
        // In the example above, a step of 8 is below the distance 16, so the value moves.
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if(c.V0 == 0) {
            c.V0 = c.A1 << 24;
        }
        else {
            c.V0 = c.A1 << 24;
            // The sign of the difference's low byte again picks the direction: upward gives 250 +
            // 8 = 258, which is 2 after the mask, crossing zero.
            if((int)(c.V0) >= 0) {
                c.V0 = c.A3 + c.A0;
            }
            else {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 255u;
            return;
        }
        // The step covers the distance, so the target itself is returned, masked to a byte.
        c.V0 = c.T0 & 255u;
        return;
    }
    /// <summary>
    /// Writes the word at +8 of the record behind the global pointer as rcos(A0) times the
    /// 16-bit-sign-extended A1, and the word at +12 as the same product with rsin. Each product is
    /// divided by 16, rounding toward zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_UnkEntityFunc0(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // Allocate 32 bytes to stack
        c.SP = c.SP - 32;
        _p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        _p.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the 16-bit angle and S0 the magnitude across both trig calls, because both
        // registers are callee-saved.
        c.S1 = c.A0 & 65535u;
        _p.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 0x8019CCE8;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int) c.S0 >> 16);
        ulong _mult = (ulong)(int)c.V0 * (ulong)(int)c.S0;
        c.LO = (uint)_mult;
        c.HI = (uint)((_mult) >> 32);
        c.V1 = 2147942400u;
        c.V1 = (uint) _p.ReadU32(c.V1 - 15432);
        c.V0 = c.LO;
        // Adding 15 before the arithmetic shift turns floor division into truncation for negative
        // products: -33 becomes -18 >> 4 = -2, matching 33 >> 4 = 2. Both branches also load A0
        // with the angle for the rsin call.
        if((int)(c.V0) >= 0) {
            c.A0 = c.S1;
        }
        else {
            c.A0 = c.S1;
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int) c.V0 >> 4);
        _p.WriteU32(c.V1 + 8, c.V0);
        c.RA = 0x8019CD18;
        SoTN_main.rsin(c, m);
        ulong _mult_1 = (ulong)(int)c.V0 * (ulong)(int)c.S0;
        c.LO = (uint)_mult_1;
        c.HI = (uint)((_mult_1) >> 32);
        c.V1 = 2147942400u;
        c.V1 = (uint) _p.ReadU32(c.V1 - 15432);
        c.V0 = c.LO;
        // The same rounding is applied to the rsin product before it is stored at +12.
        if((int)(c.V0) < 0) {
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int) c.V0 >> 4);
        _p.WriteU32(c.V1 + 12, c.V0);
        c.RA = _p.ReadU32(c.SP + 24);
        c.S1 = _p.ReadU32(c.SP + 20);
        c.S0 = _p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 32);
        return;
    }
    /// <summary>
    /// Swaps the two arguments, sign-extends each from 16 bits, calls ratan2, and returns the low
    /// 16 bits of its result unshifted.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_Ratan2(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // Allocate 24 bytes to stack
        c.SP = c.SP - 24;
        _p.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int) c.A1 >> 16);
        c.A1 = (uint)((int) c.V0 >> 16);
        c.RA = 0x8019CD70;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = _p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Calls ratan2 with the +6 difference as the first argument and the +2 difference as the
    /// second, each being the A1 record minus the A0 record. The result is masked to 16 bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_GetAngleBetweenEntities(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // Allocate 24 bytes to stack
        c.SP = c.SP - 24;
        _p.WriteU32(c.SP + 16, c.RA);
        // These loads sign-extend, so each difference is a full 32-bit signed value with no
        // truncation to 16 bits.
        c.A2 = (uint)(short)_p.ReadU16(c.A1 + 2);
        c.V1 = (uint)(short)_p.ReadU16(c.A1 + 6);
        c.V0 = (uint)(short)_p.ReadU16(c.A0 + 6);
        c.A1 = (uint)(short)_p.ReadU16(c.A0 + 2);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 0x8019CDA8;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535u;
        c.RA = _p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Calls ratan2 with the caller's (A0, A1) pair minus the +2/+6 fields of the record behind the
    /// global pointer, in the argument order used by RBO4_GetAngleBetweenEntities, and returns the
    /// low 16 bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_GetAnglePointToEntity(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // lui $v0, 0x801B
        c.V0 = 2147942400u;
        // lw $v0, -0x3C48($v0)
        c.V0 = (uint) _p.ReadU32(c.V0 - 15432);
        // addiu $sp, $sp, -0x18
        c.SP = (uint)(c.SP - 24);
        // sw $ra, 0x10($sp)
        _p.WriteU32(c.SP + 16, c.RA);
        // lh $v1, 2($v0)
        c.V1 = (uint)(_p.ReadU16(c.V0 + 2));
        // lh $a2, 6($v0)
        c.A2 = (uint)(_p.ReadU16(c.V0 + 6));
        // subu $v0, $a0, $v1
        c.V0 = c.A0 - c.V1;
        // subu $a0, $a1, $a2
        c.A0 = c.A1 - c.A2;
        // sll $a0, $a0, 0x10
        c.A0 = c.A0 << 16;
        // sll $v0, $v0, 0x10
        c.V0 = c.V0 << 16;
        // sra $a0, $a0, 0x10
        c.A0 = (uint)((int) c.A0 >> 16);
        // sra $a1, $v0, 0x10
        c.A1 = (uint)((int) c.V0 >> 16);
        // By this point A0 holds the A1 minus +6 difference and A1 holds the A0 minus +2
        // difference, each sign-extended from 16 bits.
        c.RA = 0x8019CDF0;
        SoTN_main.ratan2(c, m);
        // andi $v0, $v0, 0xFFFF
        c.V0 = c.V0 & 65535u;
        // lw $ra, 0x10($sp)
        c.RA = _p.ReadU32(c.SP + 16);
        // addiu $sp, $sp, 0x18
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Works like RBO4_AdjustValueWithinThreshold on 16-bit values. Bit 11 (2048) of the difference
    /// between target A2 and current A1 decides the direction, and the result is masked to 16 bits.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_GetNormalizedAngle(CpuContext c, IMemory m) {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        // When bit 11 is set, the distance is (2048 - diff) & 2047. For example, diff -100 gives
        // 2148 & 2047 = 100, and diff 3000 gives 1096.
        c.V0 = c.A2 & 2048u;
        if(c.V0 == 0) {
            c.A1 = c.A2;
        }
        else {
            c.A1 = c.A2;
            c.V0 = 2048;
            c.V0 = c.V0 - c.A2;
            c.V0 = c.V0 & 2047u;
            goto label_801A06B0;
        }
        c.V0 = c.A1;
        label_801A06B0:
        c.V1 = c.V0 & 65535u;
        c.V0 = c.A0 & 65535u;
        // For example, current 100, target 300 and step 64 give a distance of 200, so the result
        // is 164. A target of 120 gives a distance of 20, so 120 is returned unchanged.
        c.V0 = c.V0 < c.V1 ? 1u : 0u;
        if(c.V0 == 0) {
            c.V0 = c.A1 & 2048u;
        }
        else {
            c.V0 = c.A1 & 2048u;
            // A clear bit 11 adds the step; a set bit subtracts it.
            if(c.V0 == 0) {
                c.V0 = c.A3 + c.A0;
            }
            else {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 65535u;
            return;
        }
        c.V0 = c.T0 & 65535u;
        return;
    }
    /// <summary>
    /// Stores the low byte of A0 into the halfword at +44 of the record behind the global pointer,
    /// and clears the halfwords at +46, +80 and +82.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019CE64(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // lui $v0, 0x801B
        c.V0 = 2147942400u;
        // lw $v0, -0x3C48($v0)
        c.V0 = (uint) _p.ReadU32(c.V0 - 15432);
        // andi $a0, $a0, 0xFF
        c.A0 = c.A0 & 255u;
        // sh $a0, 0x2C($v0)
        _p.WriteU16(c.V0 + 44, (ushort)(c.A0));
        // sh $zero, 0x2E($v0)
        _p.WriteU16(c.V0 + 46, (ushort)(0));
        // sh $zero, 0x50($v0)
        _p.WriteU16(c.V0 + 80, (ushort)(0));
        // sh $zero, 0x52($v0)
        _p.WriteU16(c.V0 + 82, (ushort)(0));
        return;
    }
    /// <summary>
    /// Like func_8019CE64, but it stores the byte at +46 and leaves +44 untouched; +80 and +82 are
    /// cleared.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019CE84(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // lui $v0, 0x801B
        c.V0 = 2147942400u;
        // lw $v0, -0x3C48($v0)
        c.V0 = (uint) _p.ReadU32(c.V0 - 15432);
        // andi $a0, $a0, 0xFF
        c.A0 = c.A0 & 255u;
        // sh $a0, 0x2E($v0)
        _p.WriteU16(c.V0 + 46, (ushort)(c.A0));
        // sh $zero, 0x50($v0)
        _p.WriteU16(c.V0 + 80, (ushort)(0));
        // sh $zero, 0x52($v0)
        _p.WriteU16(c.V0 + 82, (ushort)(0));
        return;
    }
    /// <summary>
    /// Plays a sound first if the low 16 bits of A1 are nonzero. Then, if the low 16 bits of A0
    /// equal 255, it passes the record behind the global pointer to DestroyEntity_rbo4 and returns.
    /// Otherwise it resets that record's fields and stores A0 at +48.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_EntityExplosionSpawn(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // Allocate 24 bytes to stack
        c.SP = c.SP - 24;
        // S0 keeps A0 across the optional RBO4_PlaySfxPositional call, which receives the sound
        // value in A0.
        _p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A1 & 65535u;
        if(c.A0 == 0) {
            _p.WriteU32(c.SP + 20, c.RA);
        }
        else {
            _p.WriteU32(c.SP + 20, c.RA);
            c.RA = 0x8019CEC0;
            RBO4_PlaySfxPositional(c, m);
        }
        c.V1 = c.S0 & 65535u;
        c.V0 = 255;
        if(c.V1 != c.V0) {
            c.V0 = 2;
        }
        else {
            c.V0 = 2;
            c.A0 = 2147942400u;
            c.A0 = (uint) _p.ReadU32(c.A0 - 15432);
            c.RA = 0x8019CEE0;
            DestroyEntity_rbo4(c, m);
            goto label_801A07D0;
        }
        // V1 and A0 are both loaded from the same global word, so the writes through either
        // register land in one record.
        c.V1 = 2147942400u;
        c.V1 = (uint) _p.ReadU32(c.V1 - 15432);
        _p.WriteU8(c.V1 + 25, (byte)(0));
        c.A0 = 2147942400u;
        c.A0 = (uint) _p.ReadU32(c.A0 - 15432);
        // V0 was set to 2 on both paths of the 255 test before this store.
        _p.WriteU16(c.V1 + 38, (ushort)(c.V0));
        c.V0 = 2149187584u;
        c.V0 = c.V0 - 6984;
        // The word at +40 gets a fixed address constant computed from the two preceding lines.
        _p.WriteU32(c.V1 + 40, c.V0);
        _p.WriteU16(c.V1 + 48, (ushort)(c.S0));
        _p.WriteU16(c.V1 + 86, (ushort)(0));
        _p.WriteU16(c.A0 + 44, (ushort)(0));
        _p.WriteU16(c.A0 + 46, (ushort)(0));
        label_801A07D0:
        c.RA = _p.ReadU32(c.SP + 20);
        c.S0 = _p.ReadU32(c.SP + 16);
        c.SP = (uint)(c.SP + 24);
        return;
    }
    /// <summary>
    /// Copies a halfword script at A0 into the record behind the global pointer. The script words
    /// 0, 1, 2 and 3 go to +84, +86, +90 and +22. Word 4 goes to +58 and also selects a 40-byte
    /// entry in a table whose base is read from another global word; that entry fills +60..+66,
    /// +70, +71 and +52. It then clears +16, +18 and +46, increments +44, and sets +36 only when it
    /// was zero.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_InitializeEntity(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // lui $a1, 0x801B
        c.A1 = 2147942400u;
        // lw $a1, -0x3C48($a1)
        c.A1 = (uint) _p.ReadU32(c.A1 - 15432);
        // lhu $v0, 0x0($a0)
        c.V0 = (uint)(_p.ReadU16(c.A0));
        // addiu $a0, $a0, 0x2
        c.A0 = c.A0 + 2;
        // sh $v0, 0x54($a1)
        _p.WriteU16(c.A1 + 84, (ushort)(c.V0));
        // lhu $v0, 0x0($a0)
        c.V0 = (uint)(_p.ReadU16(c.A0));
        // addiu $a0, $a0, 0x2
        c.A0 = c.A0 + 2;
        // sh $v0, 0x56($a1)
        _p.WriteU16(c.A1 + 86, (ushort)(c.V0));
        // lhu $v0, 0x0($a0)
        c.V0 = (uint)(_p.ReadU16(c.A0));
        // addiu $a0, $a0, 0x2
        c.A0 = c.A0 + 2;
        // sh $v0, 0x5A($a1)
        _p.WriteU16(c.A1 + 90, (ushort)(c.V0));
        // lhu $v0, 0x0($a0)
        c.V0 = (uint)(_p.ReadU16(c.A0));
        // sh $v0, 0x16($a1)
        _p.WriteU16(c.A1 + 22, (ushort)(c.V0));
        // lhu $v1, 0x2($a0)
        c.V1 = (uint)(_p.ReadU16(c.A0 + 2));
        // sll $v0, $v1, 2
        c.V0 = c.V1 << 2;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // sh $v1, 0x3A($a1)
        _p.WriteU16(c.A1 + 58, (ushort)(c.V1));
        // lui $v1, 0x8010
        c.V1 = 2147745792u;
        // lw $v1, -0x37F0($v1)
        c.V1 = (uint) _p.ReadU32(c.V1 - 14328);
        // sll $v0, $v0, 3
        c.V0 = c.V0 << 3;
        // addu $v0, $v0, $v1
        c.V0 = c.V0 + c.V1;
        // lhu $v1, 0x4($v0)
        c.V1 = (uint)(_p.ReadU16(c.V0 + 4));
        // sh $v1, 0x3E($a1)
        _p.WriteU16(c.A1 + 62, (ushort)(c.V1));
        // lhu $v1, 0x6($v0)
        c.V1 = (uint)(_p.ReadU16(c.V0 + 6));
        // sh $v1, 0x40($a1)
        _p.WriteU16(c.A1 + 64, (ushort)(c.V1));
        // lhu $v1, 0x8($v0)
        c.V1 = (uint)(_p.ReadU16(c.V0 + 8));
        // sh $v1, 0x42($a1)
        _p.WriteU16(c.A1 + 66, (ushort)(c.V1));
        // lhu $v1, 0xC($v0)
        c.V1 = (uint)(_p.ReadU16(c.V0 + 12));
        // sh $v1, 0x3C($a1)
        _p.WriteU16(c.A1 + 60, (ushort)(c.V1));
        // lbu $v1, 0x22($v0)
        c.V1 = (uint)(_p.ReadU8(c.V0 + 34));
        // sb $v1, 0x46($a1)
        _p.WriteU8(c.A1 + 70, (byte)(c.V1));
        // lui $a0, 0x801B
        c.A0 = 2147942400u;
        // lw $a0, -0x3C48($a0)
        c.A0 = (uint) _p.ReadU32(c.A0 - 15432);
        // lbu $v1, 0x23($v0)
        c.V1 = (uint)(_p.ReadU8(c.V0 + 35));
        // sb $v1, 0x47($a0)
        _p.WriteU8(c.A0 + 71, (byte)(c.V1));
        // lui $a0, 0x801B
        c.A0 = 2147942400u;
        // lw $a0, -0x3C48($a0)
        c.A0 = (uint) _p.ReadU32(c.A0 - 15432);
        // lw $v0, 0x24($v0)
        c.V0 = (uint) _p.ReadU32(c.V0 + 36);
        // sw $v0, 0x34($a0)
        _p.WriteU32(c.A0 + 52, c.V0);
        // lhu $v0, 0x2C($a0)
        c.V0 = (uint)(_p.ReadU16(c.A0 + 44));
        // lhu $v1, 0x24($a0)
        c.V1 = (uint)(_p.ReadU16(c.A0 + 36));
        // sh $zero, 0x10($a0)
        _p.WriteU16(c.A0 + 16, (ushort)(0));
        // sh $zero, 0x12($a0)
        _p.WriteU16(c.A0 + 18, (ushort)(0));
        // sh $zero, 0x2E($a0)
        _p.WriteU16(c.A0 + 46, (ushort)(0));
        // addiu $v0, $v0, 0x1
        c.V0 = c.V0 + 1;
        // +44 is written with its old value plus one on both paths. For example, 0 becomes 1.
        if(c.V1 != 0) {
            _p.WriteU16(c.A0 + 44, (ushort)(c.V0));
            return;
        }
        else {
            // sh $v0, 0x2C($a0)
            _p.WriteU16(c.A0 + 44, (ushort)(c.V0));
            // Only a zero +36 is replaced, with a global halfword minus 12. For example, 40 gives
            // 28.
            c.V0 = 2148073472u;
            c.V0 = (uint)(_p.ReadU16(c.V0 + 29704));
            c.V0 = c.V0 - 12;
            _p.WriteU16(c.A0 + 36, (ushort)(c.V0));
        }
        return;
    }
    /// <summary>
    /// Sets the halfword at +44 of the record in A0 to 1 if it is zero; any nonzero value is left
    /// as it is.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019D030(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // lhu $v0, 0x2C($a0)
        c.V0 = (uint)(_p.ReadU16(c.A0 + 44));
        if(c.V0 == 0) {
            // lhu $v0, 0x2C($a0)
            c.V0 = (uint)(_p.ReadU16(c.A0 + 44));
            c.V0 = c.V0 + 1;
            _p.WriteU16(c.A0 + 44, (ushort)(c.V0));
        }
        return;
    }
    /// <summary>
    /// Walks A1 steps from a start point at the record's +2/+6 fields, adding relative offset pairs
    /// from the halfword list at A0. It calls a function pointer loaded from a global word at each
    /// point. V0 is 0 when the +8 word is zero, when the count is not positive, or when every point
    /// passes. It is 2 when a callback result has bit 1 set, except when bit 15 is also set on the
    /// first step.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RBO4_UnkCollisionFunc(CpuContext c, IMemory m) {
        PSMemory _p = (PSMemory) m;
        // or $v0, $a1, $zero
        c.V0 = c.A1;
        // lui $a1, 0x801B
        c.A1 = 2147942400u;
        // lw $a1, -0x3C48($a1)
        c.A1 = (uint) _p.ReadU32(c.A1 - 15432);
        // Allocate 88 bytes to stack
        c.SP = c.SP - 88;
        // The 88-byte frame saves RA and S0–S5 from +56 up; bytes +16..+55 are left as scratch for
        // the callback's output.
        _p.WriteU32(c.SP + 80, c.RA);
        _p.WriteU32(c.SP + 76, c.S5);
        _p.WriteU32(c.SP + 72, c.S4);
        _p.WriteU32(c.SP + 68, c.S3);
        _p.WriteU32(c.SP + 64, c.S2);
        _p.WriteU32(c.SP + 60, c.S1);
        _p.WriteU32(c.SP + 56, c.S0);
        // lw $s4, 0x8($a1)
        c.S4 = (uint) _p.ReadU32(c.A1 + 8);
        // A zero +8 word ends the call with V0 = 0 without reading the list.
        if(c.S4 == 0) {
            c.S0 = c.A0;
        }
        else {
            c.S0 = c.A0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int) c.V0 >> 16);
            // lh $s1, 0x2($a1)
            c.S1 = (uint)(_p.ReadU16(c.A1 + 2));
            // lh $s3, 0x6($a1)
            c.S3 = (uint)(_p.ReadU16(c.A1 + 6));
            // The count is sign-extended from 16 bits, so a count of 0 or a negative count skips
            // the walk.
            if((int)(c.V0) <= 0) {
                c.S2 = 0;
            }
            else {
                c.S2 = 0;
                c.S5 = c.V0;
                do {
                    // Interrupt poll
                    Interrupts.Poll(c, m);
                    // The sign of the +8 word flips the horizontal step. For example, a positive
                    // +8 word, a start of 100 and offsets of 4 give 96, 92 and 88.
                    if((int)(c.S4) < 0) {
                        c.V0 = (uint)(_p.ReadU16(c.S0));
                        c.S0 = c.S0 + 2;
                        c.V0 = c.S1 + c.V0;
                        goto label_801A0A10;
                    }
                    c.V0 = (uint)(_p.ReadU16(c.S0));
                    c.S0 = c.S0 + 2;
                    c.V0 = c.S1 - c.V0;
                    label_801A0A10:
                    c.S1 = c.V0;
                    c.A0 = c.S1 << 16;
                    c.A0 = (uint)((int) c.A0 >> 16);
                    // The callback receives the sign-extended point in A0/A1, a pointer to the
                    // scratch area in A2, and 0 in A3. Its first result word is read back from
                    // SP+16.
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A1 = (uint)(_p.ReadU16(c.S0));
                    c.V0 = 2147745792u;
                    // lw $v0, -0x3844($v0)
                    c.V0 = (uint) _p.ReadU32(c.V0 - 14404);
                    // Vertical offsets are always added and accumulate in S3 across steps.
                    c.A1 = c.S3 + c.A1;
                    c.S3 = c.A1;
                    c.A1 = c.A1 << 16;
                    c.A1 = (uint)((int) c.A1 >> 16);
                    c.RA = 0x8019D108;
                    {
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.V1 = (uint) _p.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 2;
                    if(c.V0 == 0) {
                        // Skips the vertical offset just used, so S0 points at the next pair.
                        c.S0 = c.S0 + 2;
                    }
                    else {
                        c.S0 = c.S0 + 2;
                        c.V0 = c.V1 & 32768;
                        if(c.V0 == 0) {
                            c.V0 = c.S2 << 16;
                        }
                        else {
                            c.V0 = c.S2 << 16;
                            // S2 is the step index: bit 15 together with bit 1 is ignored only
                            // when S2 is 0, that is, on the first probe.
                            if(c.V0 == 0) {
                                c.V0 = c.S2 + 1;
                                goto label_801A0A30;
                            }
                            c.V0 = c.S2 + 1;
                        }
                        c.V0 = 2;
                        goto label_801A0A58;
                    }
                    c.V0 = c.S2 + 1;
                    label_801A0A30:
                    c.S2 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int) c.V0 >> 16);
                    // The walk continues while the 16-bit step index is below the count held in
                    // S5.
                    c.V0 = (uint)((int) c.V0 < (int) c.S5 ? 1 : 0);
                } while(c.V0 != 0);
            }
            c.V0 = 0;
        }
        label_801A0A58:
        c.RA = _p.ReadU32(c.SP + 80);
        c.S5 = _p.ReadU32(c.SP + 76);
        c.S4 = _p.ReadU32(c.SP + 72);
        c.S3 = _p.ReadU32(c.SP + 68);
        c.S2 = _p.ReadU32(c.SP + 64);
        c.S1 = _p.ReadU32(c.SP + 60);
        c.S0 = _p.ReadU32(c.SP + 56);
        c.SP = (uint)(c.SP + 88);
        return;
    }
}
