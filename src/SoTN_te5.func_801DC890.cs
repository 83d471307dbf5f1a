/*
 * Four per-frame update routines, each taking an entity address in A0 and branching on the
 * halfword at +44 as a step counter, with step 0 running TE5_InitializeEntity against a table
 * address built in A0. Register state lives in the shared CpuContext, and each routine saves its
 * callee-saved registers and RA in a stack frame, restoring them on the way out. The first two
 * routines adjust the 32-bit values at +8 and +12 every call, and pass entities to the dispatcher
 * target 0x801C16F0 when an animation or flag says so. The second routine can also spawn a child
 * entity through TE5_AllocEntity and TE5_CreateEntityFromEntity. The third routine follows the
 * entity 188 bytes below its own and copies fields from it each frame, and the fourth only
 * performs setup.
 */
namespace Recompiled {
    public static partial class SoTN_te5 {

        // Function 1
        // Address: 0x801DC890
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DC890(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            // The cast gives typed byte, halfword and word access; passing an IMemory that is not
            // a PSMemory throws InvalidCastException here.
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;

            // The 24-byte frame holds S0 at +16 and RA at +20; both are restored at the end, so S0
            // can carry the entity pointer across the calls below.
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            // Step 0 sets the entity up; step 1 moves it each call; any other step value leaves it
            // untouched.
            if (c.V1 == 0u) {
                c.V0 = 1u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1916u;
                c.RA = 0x801DC8D0u;
                TE5_InitializeEntity(c, m);
                c.V0 = 2u;
                a.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 25u);
                c.V1 = 128u;
                a.WriteU8(c.S0 + 108u, (byte)c.V1);
                // The ORs keep any bits already present in bytes +25 and +24 and only add new
                // ones.
                c.V0 = c.V0 | 15u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0 + 24u);
                c.V1 = a.ReadU16(c.S0 + 20u);
                c.V0 = c.V0 | 48u;
                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                // The value stored at +8 is chosen by the halfword at +20: zero gives 4294901760,
                // which is -65536 as a signed 32-bit value, and non-zero gives +65536.
                if (c.V1 == 0u) {
                    c.V0 = 4294901760u;
                } else {
                    c.V0 = 65536u;
                }
                a.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = a.ReadU16(c.S0 + 48u);
                // Similarly +12 becomes -65536 when the halfword at +48 is zero, otherwise 32768.
                if (c.V0 == 0u) {
                    c.V0 = 4294901760u;
                } else {
                    c.V0 = 32768u;
                }
                a.WriteU32(c.S0 + 12u, c.V0);
            } else {
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.RA = 0x801DC944u;
                    func_801C1AA4(c, m);
                    c.V0 = a.ReadU16(c.S0 + 20u);
                    // The 8192 step at +8 runs opposite to the initial sign chosen from +20.
                    // Starting from -65536 it goes to -57344 after one call and reaches 0 after
                    // eight, then keeps going past zero.
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU32(c.S0 + 8u);
                        c.V0 = c.V0 - 8192u;
                    } else {
                        c.V0 = a.ReadU32(c.S0 + 8u);
                        c.V0 = c.V0 + 8192u;
                    }
                    a.WriteU32(c.S0 + 8u, c.V0);
                    c.V0 = a.ReadU32(c.S0 + 12u);
                    c.V1 = a.ReadU16(c.S0 + 48u);
                    // +12 drops by 4096 every call with no lower bound, wrapping as an unsigned
                    // 32-bit value.
                    c.V0 = c.V0 - 4096u;
                    a.WriteU32(c.S0 + 12u, c.V0);
                    c.V0 = a.ReadU16(c.S0 + 30u);
                    if (c.V1 == 0u) {
                        c.V0 = c.V0 + 64u;
                    } else {
                        c.V0 = c.V0 - 64u;
                    }
                    a.WriteU16(c.S0 + 30u, (ushort)c.V0);
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 11340u;
                    c.A1 = c.S0;
                    c.V0 = a.ReadU16(c.S0 + 26u);
                    c.V1 = a.ReadU8(c.S0 + 108u);
                    c.V0 = c.V0 - 10u;
                    // Adding 250 to a byte is a wrapping subtraction of 6: from the initial 128 it
                    // reaches 2 after 21 calls, and the 22nd call wraps it to 252.
                    c.V1 = c.V1 + 250u;
                    a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                    a.WriteU8(c.S0 + 108u, (byte)c.V1);
                    c.RA = 0x801DC9C8u;
                    TE5_AnimateEntity(c, m);
                    // A zero return from TE5_AnimateEntity is the only case that hands the entity
                    // to the dispatcher target.
                    if (c.V0 == 0u) {
                        c.A0 = c.S0;
                        c.RA = 0x801DC9D8u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }


        // Function 2
        // Address: 0x801DC9EC
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DC9EC(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;

            // Shared by steps 1 and 2; it reads the entity from S1 and may overwrite S0, which the
            // outer method has already saved.
            void StepActive() {
                c.V0 = a.ReadU8(c.S1 + 124u);
                // While byte +124 is zero the animation runs; otherwise +124 acts as a countdown.
                if (c.V0 == 0u) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 11300u;
                    c.A1 = c.S1;
                    c.RA = 0x801DCB30u;
                    TE5_AnimateEntity(c, m);
                    // A non-zero animation result returns at once, so the spawn and the state
                    // change below happen only once the animation returns zero.
                    if (c.V0 != 0u) {
                        return;
                    }
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 23544u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 0x801DCB48u;
                    TE5_AllocEntity(c, m);
                    c.S0 = c.V0;
                    // TE5_AllocEntity can return zero, and then no child is created, but the state
                    // change below still happens.
                    if (c.S0 != 0u) {
                        c.A0 = c.S0;
                        c.RA = 0x801DCB5Cu;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
                        c.A0 = 2u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801DCB6Cu;
                        TE5_CreateEntityFromEntity(c, m);
                        a.WriteU16(c.S0 + 48u, (ushort)0);
                    }
                    c.RA = 0x801DCB78u;
                    TE5_GetSideToPlayer(c, m);
                    // Only bit 0 of the side result is kept, so +20 is always 0 or 1.
                    c.V0 = c.V0 & 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    a.WriteU8(c.S1 + 25u, (byte)0);
                    if (c.V0 == 0u) {
                        c.V0 = 131072u;
                    } else {
                        c.V0 = 4294770688u;
                    }
                    // ORing 32768 into either base gives equal magnitudes: 131072|32768 = 163840,
                    // while 4294770688 (-196608) | 32768 = 4294803456, which is -163840.
                    c.V0 = c.V0 | 32768u;
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = 4294950912u;
                    a.WriteU32(c.S1 + 12u, c.V0);
                    c.V0 = a.ReadU16(c.S1 + 44u);
                    c.V1 = 3u;
                    a.WriteU16(c.S1 + 80u, (ushort)0);
                    a.WriteU16(c.S1 + 82u, (ushort)0);
                    a.WriteU16(c.S1 + 60u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    // The step is incremented rather than set, so it rises by one from whatever
                    // value +44 held on entry.
                    a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    return;
                }
                c.V0 = a.ReadU8(c.S1 + 124u);
                // Adding 255 to the byte decrements it with wrapping; the test uses the value
                // before the decrement.
                c.V1 = c.V0 + 255u;
                c.V0 = (uint)(c.V0 < 8u ? 1 : 0);
                a.WriteU8(c.S1 + 124u, (byte)c.V1);
                // Only when the old count was below 8, that is 7 down to 1, does the
                // rotate-and-flip below run.
                if (c.V0 == 0u) {
                    return;
                }
                c.V0 = a.ReadU8(c.S1 + 125u);
                c.V1 = a.ReadU16(c.S1 + 30u);
                c.A0 = a.ReadU8(c.S1 + 125u);
                // Byte +125 is negated after each use, so the halfword at +30 alternates: with
                // +125 = 1 it gains 512 and +125 becomes 255; next time 255<<9 = 130560, which
                // truncates to 65024, that is -512.
                c.V0 = c.V0 << 9;
                c.V1 = c.V1 + c.V0;
                c.A0 = 0u - c.A0;
                a.WriteU16(c.S1 + 30u, (ushort)c.V1);
                a.WriteU8(c.S1 + 125u, (byte)c.A0);
            }

            // The 32-byte frame saves S0, S1 and RA; S1 holds the entity for the whole method,
            // including inside StepActive.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            // When bit 256 of the word at +52 is set, the step machine is skipped. A child may be
            // spawned, and then the entity itself is passed to the dispatcher target.
            if (c.V0 != 0u) {
                c.V0 = 1u;
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 23544u;
                c.A1 = c.A0 + 6016u;
                c.RA = 0x801DCA24u;
                TE5_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0u) {
                    c.A0 = c.S0;
                    c.RA = 0x801DCA38u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801DCA48u;
                    TE5_CreateEntityFromEntity(c, m);
                    a.WriteU16(c.S0 + 48u, (ushort)0);
                }
                c.A0 = c.S1;
                c.RA = 0x801DCA54u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
            } else {
                c.V0 = 1u;
                c.V1 = a.ReadU16(c.S1 + 44u);
                // The halfword is never negative, so this signed test is true only for step 0;
                // step 1 is tested first.
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V1 == 1u) {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 11504u;
                    c.RA = 0x801DCAF4u;
                    TE5_UnkCollisionFunc3(c, m);
                    c.V0 = c.V0 & 1u;
                    // When bit 0 of the collision result is set, the step advances to 2, yet
                    // StepActive still runs in the same call.
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S1 + 44u);
                        c.V0 = c.V0 + 1u;
                        a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    }
                    StepActive();
                } else if (c.V0 != 0u) {
                    if (c.V1 == 0u) {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 2360u;
                        c.RA = 0x801DCAB0u;
                        TE5_InitializeEntity(c, m);
                        c.V0 = a.ReadU8(c.S1 + 25u);
                        c.V1 = 2u;
                        a.WriteU16(c.S1 + 60u, (ushort)c.V1);
                        c.V0 = c.V0 | 4u;
                        a.WriteU8(c.S1 + 25u, (byte)c.V0);
                        c.RA = 0x801DCAC8u;
                        // Bits 0–1 of the random value pick one of four starting values for +30:
                        // (r&3)*512-768 gives -768, -256, 256 or 768, stored as a 16-bit value.
                        Random_te5(c, m);
                        c.V0 = c.V0 & 3u;
                        c.V0 = c.V0 << 9;
                        c.V0 = c.V0 - 768u;
                        a.WriteU16(c.S1 + 30u, (ushort)c.V0);
                        c.V0 = 1u;
                        // Byte +125 starts at 1, which sets the first turn of the alternation in
                        // StepActive.
                        a.WriteU8(c.S1 + 125u, (byte)c.V0);
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        StepActive();
                    } else {
                        c.V0 = 3u;
                        // Step 3 animates, calls func_801C1AA4 and lowers +12 by 2560 every call;
                        // steps above 3 do nothing.
                        if (c.V1 == c.V0) {
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 11308u;
                            c.A1 = c.S1;
                            c.RA = 0x801DCC18u;
                            TE5_AnimateEntity(c, m);
                            c.RA = 0x801DCC20u;
                            func_801C1AA4(c, m);
                            c.V0 = a.ReadU32(c.S1 + 12u);
                            c.V0 = c.V0 - 2560u;
                            a.WriteU32(c.S1 + 12u, c.V0);
                        }
                    }
                }
            }
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }


        // Function 3
        // Address: 0x801DCC48
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DCC48(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;

            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            // Setup runs only at step 0; every call, including that one, then goes on to the
            // shared code below.
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1940u;
                c.RA = 0x801DCC78u;
                TE5_InitializeEntity(c, m);
                c.V0 = 32766u;
                a.WriteU16(c.S0 + 62u, (ushort)c.V0);
                c.V0 = 2u;
                a.WriteU16(c.S0 + 60u, (ushort)c.V0);
                c.V0 = c.S0 - 188u;
                // +92 and +96 both receive the address 188 bytes below this entity, the same
                // address that is used as A0 below.
                a.WriteU32(c.S0 + 92u, c.V0);
                a.WriteU32(c.S0 + 96u, c.V0);
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 4194304u;
                a.WriteU16(c.S0 + 64u, (ushort)0);
                a.WriteU16(c.S0 + 66u, (ushort)0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            // Reading S0-102 reads offset 86 of the entity at S0-188. Values of 104 or more are
            // replaced by 0 before they index the byte table.
            c.V1 = a.ReadU8(c.S0 - 102u);
            c.V0 = (uint)(c.V1 < 104u ? 1 : 0);
            // A0 is set only after TE5_InitializeEntity has used A0 for its own argument, and it
            // then stays the pointer to the entity at S0-188 for the copies below.
            c.A0 = c.S0 - 188u;
            if (c.V0 == 0u) {
                c.V1 = 0u;
            }
            c.V0 = c.V1 & 255u;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = a.ReadU8(c.At + 11584u);
            // Table values of 7 or more skip the switch entirely, leaving +16, +18, +70 and +71 as
            // they were.
            c.V0 = (uint)(c.V1 < 7u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                // Each entry in the word table is an address that selects one of the fixed
                // settings below.
                c.V0 = a.ReadU32(c.At - 12596u);
                switch (c.V0) {
                    case 0x801DCCFCu:
                        a.WriteU16(c.S0 + 16u, (ushort)0);
                        a.WriteU16(c.S0 + 18u, (ushort)0);
                        a.WriteU8(c.S0 + 70u, (byte)0);
                        a.WriteU8(c.S0 + 71u, (byte)0);
                        break;
                    case 0x801DCD10u:
                        c.V0 = 8u;
                        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                        // 4294967272 truncated to 16 bits stores -24; the other large constants
                        // below likewise store -8, -2 and -32.
                        c.V0 = 4294967272u;
                        a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                        c.V0 = 20u;
                        a.WriteU8(c.S0 + 70u, (byte)c.V0);
                        c.V0 = 18u;
                        a.WriteU8(c.S0 + 71u, (byte)c.V0);
                        break;
                    case 0x801DCD30u:
                        c.V0 = 12u;
                        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                        c.V0 = 4294967288u;
                        a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                        c.V0 = 18u;
                        a.WriteU8(c.S0 + 70u, (byte)c.V0);
                        c.V0 = 8u;
                        a.WriteU8(c.S0 + 71u, (byte)c.V0);
                        break;
                    case 0x801DCD50u:
                        c.V0 = 4294967294u;
                        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                        c.V0 = 24u;
                        a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU8(c.S0 + 70u, (byte)c.V0);
                        c.V0 = 18u;
                        a.WriteU8(c.S0 + 71u, (byte)c.V0);
                        break;
                    case 0x801DCD70u:
                        c.V0 = 6u;
                        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                        c.V0 = 10u;
                        a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                        c.V0 = 16u;
                        a.WriteU8(c.S0 + 70u, (byte)c.V0);
                        c.V0 = 10u;
                        a.WriteU8(c.S0 + 71u, (byte)c.V0);
                        break;
                    case 0x801DCD90u:
                        c.V0 = 16u;
                        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                        c.V0 = 4294967264u;
                        a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                        c.V0 = 22u;
                        a.WriteU8(c.S0 + 70u, (byte)c.V0);
                        a.WriteU8(c.S0 + 71u, (byte)c.V0);
                        break;
                    case 0x801DCDACu:
                        c.V0 = 2u;
                        a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                        c.V0 = 4294967264u;
                        a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                        c.V0 = 12u;
                        a.WriteU8(c.S0 + 70u, (byte)c.V0);
                        c.V0 = 24u;
                        a.WriteU8(c.S0 + 71u, (byte)c.V0);
                        break;
                    default:
                        // An address that matches none of the cases is called through the
                        // dispatcher instead, and the method returns without copying fields from
                        // the entity at S0-188.
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            // The halfwords at +20, +2 and +6 are copied from the entity at S0-188 on every call,
            // so this entity mirrors it frame by frame.
            c.V0 = a.ReadU16(c.A0 + 20u);
            a.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 2u);
            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A0 + 6u);
            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.A0 + 38u);
            c.V0 = 62u;
            // Once the halfword at +38 of that entity no longer equals 62, this entity is passed
            // to the dispatcher target.
            if (c.V1 != c.V0) {
                c.A0 = c.S0;
                c.RA = 0x801DCE08u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801C16F0u);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }


        // Function 4
        // Address: 0x801DCE1C
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801DCE1C(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
            var a = (ZalriVel.Runtime.Memory.PSMemory)m;

            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V0 = a.ReadU16(c.S0 + 44u);
            // All work happens at step 0; for any other step value this method only pushes and
            // pops its frame.
            if (c.V0 == 0u) {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1940u;
                c.RA = 0x801DCE4Cu;
                TE5_InitializeEntity(c, m);
                c.V0 = 24u;
                a.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 4u;
                a.WriteU8(c.S0 + 71u, (byte)c.V0);
                // Stored as 16-bit values, these two constants become -48 at +16 and -2 at +18.
                c.V0 = 4294967248u;
                a.WriteU16(c.S0 + 16u, (ushort)c.V0);
                c.V0 = 4294967294u;
                a.WriteU16(c.S0 + 18u, (ushort)c.V0);
                c.V0 = 32767u;
                a.WriteU16(c.S0 + 62u, (ushort)c.V0);
                c.V0 = 1u;
                a.WriteU16(c.S0 + 60u, (ushort)c.V0);
                c.V0 = 32u;
                a.WriteU16(c.S0 + 64u, (ushort)c.V0);
                c.V0 = 32770u;
                a.WriteU16(c.S0 + 66u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = 4194304u;
                // The OR sets the same bit at +52 that the setup in func_801DCC48 sets, and leaves
                // the other bits as they were.
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
