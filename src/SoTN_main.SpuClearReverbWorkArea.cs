using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        /// <summary>
        /// Takes a mode in A0. Returns 0 in V0 after the clear, or 0xFFFFFFFF when the mode is 10
        /// or more or when _SpuIsInAllocateArea_ returns nonzero for that mode's table entry. The
        /// range is sent in steps of at most 1024.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpuClearReverbWorkArea(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            // The 56-byte frame holds S0-S5 and RA at +24..+48 plus one spare slot at +16. Every
            // saved register is reloaded before return, because callers expect them unchanged.
            c.SP = c.SP - 56;
            mem.WriteU32(((uint)(c.SP) + 24), c.S0);
            c.S0 = c.A0;
            mem.WriteU32(((uint)(c.SP) + 44), c.S5);
            c.V0 = c.S0 < ((uint)(10)) ? 1u : 0u;
            mem.WriteU32(((uint)(c.SP) + 48), c.RA);
            mem.WriteU32(((uint)(c.SP) + 40), c.S4);
            mem.WriteU32(((uint)(c.SP) + 36), c.S3);
            mem.WriteU32(((uint)(c.SP) + 32), c.S2);
            mem.WriteU32(((uint)(c.SP) + 28), c.S1);
            // Slot +16 stays zero unless the word at 0x80033538 is nonzero. Only a nonzero value
            // is written back at the end.
            mem.WriteU32(((uint)(c.SP) + 16), (uint)(0));
            c.S5 = (uint)(0);
            bool failed = true;
            // Modes 10 and up never reach the table read, so no entry past index 9 is read.
            if (c.V0 != (uint)(0))
            {
                // The entry address is 0x80033568 + mode*4. S1 keeps it so the same entry can be
                // reread below.
                c.V1 = 2147680256;
                c.V1 = c.V1 + (uint)(13672);
                // addiu     $v1, $v1, 0x3568
                c.V0 = (uint)((int)(c.S0) << (int)(2));
                // sll       $v0, $s0, 2
                c.S1 = c.V0 + c.V1;
                // addu      $s1, $v0, $v1
                c.A0 = mem.ReadU32(((uint)(c.S1)));
                // lw        $a0, 0x0($s1)
                c.RA = 2147654960;
                // Before each call, RA is loaded with the guest address a jal here would link, so
                // callees that save and restore RA see the expected value.
                _SpuIsInAllocateArea_(c, m);
                failed = c.V0 != (uint)(0);
            }
            if (failed)
            {
                c.V0 = uint.MaxValue;
            }
            else
            {
                c.V0 = 65536;
                // Nonzero modes take table[mode] as the start and 0x10000 - table[mode] as the
                // length, both shifted left by the word at 0x80033528. For example, entry 0xF000
                // with shift 3 gives length 0x8000 and start 0x78000.
                if (c.S0 != (uint)(0))
                {
                    c.A0 = mem.ReadU32(((uint)(c.S1)));
                    // lw        $a0, 0x0($s1)
                    c.V1 = 2147680256;
                    c.V1 = mem.ReadU32(((uint)(c.V1) + 13608));
                    // lw        $v1, 0x3528($v1)
                    c.V0 = c.V0 - c.A0;
                    // subu      $v0, $v0, $a0
                    c.S1 = c.V0 << (int)((int)(c.V1));
                    // sllv      $s1, $v0, $v1
                    c.S2 = c.A0 << (int)((int)(c.V1));
                    // sllv      $s2, $a0, $v1
                }
                else
                {
                    c.V0 = 2147680256;
                    c.V0 = mem.ReadU32(((uint)(c.V0) + 13608));
                    // lw        $v0, 0x3528($v0)
                    c.V1 = 16;
                    // Mode 0 uses a fixed range. With shift 3 the length is 16<<3 = 128 and the
                    // start is 0xFFF0<<3 = 0x7FF80.
                    c.S1 = c.V1 << (int)((int)(c.V0));
                    // sllv      $s1, $v1, $v0
                    c.V1 = 65520;
                    c.S2 = c.V1 << (int)((int)(c.V0));
                    // sllv      $s2, $v1, $v0
                }
                c.S4 = 2147680256;
                c.S4 = mem.ReadU32(((uint)(c.S4) + 13596));
                // lw        $s4, 0x351C($s4)
                c.V0 = 1;
                // Only a value of exactly 1 at 0x8003351C is zeroed for the duration of the clear.
                // S5 records that it must be put back.
                if (c.S4 == c.V0)
                {
                    c.At = 2147680256;
                    mem.WriteU32(((uint)((c.At + 13596))), (uint)(0));
                    // sw        $zero, 0x351C($at)
                    c.S5 = (uint)(1);
                }
                c.V0 = 2147680256;
                c.V0 = mem.ReadU32(((uint)(c.V0) + 13624));
                // lw        $v0, 0x3538($v0)
                c.S3 = (uint)(1);
                // A nonzero word at 0x80033538 is moved to the stack slot and zeroed here, then
                // restored after the loop.
                if (c.V0 != (uint)(0))
                {
                    c.V0 = 2147680256;
                    c.V0 = mem.ReadU32(((uint)(c.V0) + 13624));
                    // lw        $v0, 0x3538($v0)
                    mem.WriteU32(((uint)(c.SP) + 16), c.V0);
                    c.At = 2147680256;
                    mem.WriteU32(((uint)((c.At + 13624))), (uint)(0));
                    // sw        $zero, 0x3538($at)
                }
                // V0 is the "1024 or less left" test for the first pass. The loop recomputes it at
                // the end of each pass.
                c.V0 = c.S1 < ((uint)(1025)) ? 1u : 0u;
                // sltiu     $v0, $s1, 0x401
                while (true)
                {
                    // Poll runs on every pass, so interrupts can be delivered while this guest
                    // loop runs.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.S0 = c.S1;
                    // addu      $s0, $s1, $zero
                    if (c.V0 != (uint)(0))
                    {
                        // S3 = 0 marks this chunk as the last one; the loop exits after its
                        // WaitEvent. A length of 2500 gives chunks 1024, 1024 and 452. A length of
                        // 0 still issues one zero-size chunk.
                        c.S3 = (uint)(0);
                    }
                    else
                    {
                        // Longer ranges are cut to 1024 per pass. S1 and S2 are moved on by 1024
                        // below.
                        c.S0 = 1024;
                    }
                    c.A0 = 2;
                    // addiu     $a0, $zero, 0x2
                    c.A1 = c.S2;
                    // addu      $a1, $s2, $zero
                    c.RA = 2147655148;
                    // The three _spu_t calls run in the order 2, 1, 3 for every chunk. Call 2 gets
                    // the current start in A1, and call 3 gets the buffer at 0x800330F8 and the
                    // chunk size.
                    _spu_t(c, m);
                    c.A0 = 1;
                    // addiu     $a0, $zero, 0x1
                    c.RA = 2147655156;
                    _spu_t(c, m);
                    c.A0 = 3;
                    // addiu     $a0, $zero, 0x3
                    c.A1 = 2147680256;
                    c.A1 = c.A1 + (uint)(12536);
                    // addiu     $a1, $a1, 0x30F8
                    c.A2 = c.S0;
                    // addu      $a2, $s0, $zero
                    c.RA = 2147655176;
                    _spu_t(c, m);
                    c.A0 = 2147680256;
                    c.A0 = mem.ReadU32(((uint)(c.A0) + 12528));
                    // lw        $a0, 0x30F0($a0)
                    c.S1 = c.S1 - (uint)(1024);
                    // addiu     $s1, $s1, -0x400
                    c.S2 = c.S2 + (uint)(1024);
                    // addiu     $s2, $s2, 0x400
                    c.RA = 2147655196;
                    // The next chunk is not started until WaitEvent returns for the word at
                    // 0x800330F0.
                    WaitEvent(c, m);
                    if (c.S3 == (uint)(0))
                    {
                        break;
                    }
                    c.V0 = c.S1 < ((uint)(1025)) ? 1u : 0u;
                    // sltiu     $v0, $s1, 0x401
                }
                c.V0 = c.S1 < ((uint)(1025)) ? 1u : 0u;
                // sltiu     $v0, $s1, 0x401
                if (c.S5 != (uint)(0))
                {
                    c.At = 2147680256;
                    // This runs only when the word was zeroed above, so the value put back is
                    // always 1.
                    mem.WriteU32(((uint)((c.At + 13596))), c.S4);
                    // sw        $s4, 0x351C($at)
                }
                c.V0 = mem.ReadU32(((uint)(c.SP) + 16));
                // lw        $v0, 0x10($sp)
                if (c.V0 != (uint)(0))
                {
                    c.V0 = mem.ReadU32(((uint)(c.SP) + 16));
                    // lw        $v0, 0x10($sp)
                    c.At = 2147680256;
                    mem.WriteU32(((uint)((c.At + 13624))), c.V0);
                    // sw        $v0, 0x3538($at)
                }
                c.V0 = 0;
                // addu      $v0, $zero, $zero
            }
            c.RA = mem.ReadU32(((uint)(c.SP) + 48));
            // lw        $ra, 0x30($sp)
            c.S5 = mem.ReadU32(((uint)(c.SP) + 44));
            // lw        $s5, 0x2C($sp)
            c.S4 = mem.ReadU32(((uint)(c.SP) + 40));
            // lw        $s4, 0x28($sp)
            c.S3 = mem.ReadU32(((uint)(c.SP) + 36));
            // lw        $s3, 0x24($sp)
            c.S2 = mem.ReadU32(((uint)(c.SP) + 32));
            // lw        $s2, 0x20($sp)
            c.S1 = mem.ReadU32(((uint)(c.SP) + 28));
            // lw        $s1, 0x1C($sp)
            c.S0 = mem.ReadU32(((uint)(c.SP) + 24));
            // lw        $s0, 0x18($sp)
            c.SP = c.SP + 56;
            // addiu     $sp, $sp, 0x38
        }
        /// <summary>
        /// Sets T2 = 0xB0 and T1 = 10, then hands T2 to the dispatcher. A0 and the other argument
        /// registers pass through untouched, and V0 is whatever the dispatched routine leaves.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void WaitEvent(CpuContext c, IMemory m)
        {
            c.T2 = 176;
            // addiu     $t2, $zero, 0xB0
            c.T1 = 10;
            // addiu     $t1, $zero, 0xA
            Dispatcher.Call(c, m, c.T2);
        }
        /// <summary>
        /// A0 = 0 clears bit 0x40 of the halfword at base+0x1AA, A0 = 1 sets it, and A0 = 3 clears
        /// it and then sets it; base is the word at 0x80033504. Each write is read back until it
        /// takes effect. After 3840 more reads it gives up, prints through printf and returns
        /// 0xFFFFFFFF. On success V0 is A0. Any other A0 writes nothing and is returned as is.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpuSetIRQ(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            mem.WriteU32(((uint)(c.SP) + 16), c.RA);
            bool timedOut = false;
            // Mode 3 runs the clear first, so the set that follows starts from a cleared bit. If
            // the clear times out, the set is skipped.
            if (c.A0 == (uint)(0) || c.A0 == (uint)(3))
            {
                c.V0 = 2147680256;
                c.V0 = mem.ReadU32(((uint)(c.V0) + 13572));
                // lw        $v0, 0x3504($v0)
                c.V1 = mem.ReadU16(((uint)(c.V0) + 426));
                // lhu       $v1, 0x1AA($v0)
                c.V1 = c.V1 & (uint)(65471);
                // andi      $v1, $v1, 0xFFBF
                mem.WriteU16(((uint)(c.V0) + 426), (ushort)c.V1);
                // sh        $v1, 0x1AA($v0)
                c.V0 = mem.ReadU16(((uint)(c.V0) + 426));
                // lhu       $v0, 0x1AA($v0)
                c.V0 = c.V0 & (uint)(64);
                // andi      $v0, $v0, 0x40
                c.V1 = 0;
                // addu      $v1, $zero, $zero
                if (c.V0 != (uint)(0))
                {
                    // V1 counts the retries. The loop quits when V1 reaches 3841, which is 3840
                    // reads after the first readback.
                    c.V1 = c.V1 + (uint)(1);
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = c.V1 < ((uint)(3841)) ? 1u : 0u;
                        // sltiu     $v0, $v1, 0xF01
                        if (c.V0 == (uint)(0))
                        {
                            // 0x80020D34 is passed to printf for a timed-out clear; the set path
                            // passes 0x80020D54 instead.
                            c.A0 = 2147549184;
                            c.A0 = c.A0 + (uint)(3380);
                            timedOut = true;
                            break;
                        }
                        c.V0 = 2147680256;
                        c.V0 = mem.ReadU32(((uint)(c.V0) + 13572));
                        // lw        $v0, 0x3504($v0)
                        c.V0 = mem.ReadU16(((uint)(c.V0) + 426));
                        // lhu       $v0, 0x1AA($v0)
                        c.V0 = c.V0 & (uint)(64);
                        // andi      $v0, $v0, 0x40
                        if (c.V0 == (uint)(0))
                        {
                            break;
                        }
                        c.V1 = c.V1 + (uint)(1);
                        // addiu     $v1, $v1, 0x1
                    }
                }
            }
            // Mode 0 and mode 3 also come here after a successful clear. A0 is still the caller's
            // mode at this point, so the 1/3 test below sees it.
            if (!timedOut)
            {
                c.V0 = 1;
                // addiu     $v0, $zero, 0x1
                if (c.A0 == c.V0 || c.A0 == (uint)(3))
                {
                    c.V0 = 2147680256;
                    c.V0 = mem.ReadU32(((uint)(c.V0) + 13572));
                    // lw        $v0, 0x3504($v0)
                    c.V1 = mem.ReadU16(((uint)(c.V0) + 426));
                    // lhu       $v1, 0x1AA($v0)
                    c.V1 = c.V1 | (uint)(64);
                    // ori       $v1, $v1, 0x40
                    mem.WriteU16(((uint)(c.V0) + 426), (ushort)c.V1);
                    // sh        $v1, 0x1AA($v0)
                    c.V0 = mem.ReadU16(((uint)(c.V0) + 426));
                    // lhu       $v0, 0x1AA($v0)
                    c.V0 = c.V0 & (uint)(64);
                    // andi      $v0, $v0, 0x40
                    c.V1 = 0;
                    // addu      $v1, $zero, $zero
                    if (c.V0 == (uint)(0))
                    {
                        c.V1 = c.V1 + (uint)(1);
                        while (true)
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = c.V1 < ((uint)(3841)) ? 1u : 0u;
                            // sltiu     $v0, $v1, 0xF01
                            if (c.V0 == (uint)(0))
                            {
                                c.A0 = 2147549184;
                                c.A0 = c.A0 + (uint)(3412);
                                // addiu     $a0, $a0, 0xD54
                                timedOut = true;
                                break;
                            }
                            c.V0 = 2147680256;
                            c.V0 = mem.ReadU32(((uint)(c.V0) + 13572));
                            // lw        $v0, 0x3504($v0)
                            c.V0 = mem.ReadU16(((uint)(c.V0) + 426));
                            // lhu       $v0, 0x1AA($v0)
                            c.V0 = c.V0 & (uint)(64);
                            // andi      $v0, $v0, 0x40
                            if (c.V0 != (uint)(0))
                            {
                                break;
                            }
                            c.V1 = c.V1 + (uint)(1);
                            // addiu     $v1, $v1, 0x1
                        }
                    }
                    if (!timedOut)
                    {
                        c.V0 = c.A0;
                        // addu      $v0, $a0, $zero
                    }
                }
                else
                {
                    c.V0 = c.A0;
                    // addu      $v0, $a0, $zero
                }
            }
            if (timedOut)
            {
                c.RA = 2147655548;
                printf(c, m);
                c.V0 = uint.MaxValue;
            }
            c.RA = mem.ReadU32(((uint)(c.SP) + 16));
            // lw        $ra, 0x10($sp)
            c.SP = c.SP + 24;
            // addiu     $sp, $sp, 0x18
        }
        /// <summary>
        /// Stores A0 as the callback word at 0x8003353C and returns the previous value in V0.
        /// Passing the current value again returns it without calling _SpuCallback.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpuSetIRQCallback(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            mem.WriteU32(((uint)(c.SP) + 16), c.S0);
            c.S0 = 2147680256;
            c.S0 = mem.ReadU32(((uint)(c.S0) + 13628));
            mem.WriteU32(((uint)(c.SP) + 20), c.RA);
            if (c.A0 != c.S0)
            {
                c.At = 2147680256;
                mem.WriteU32(((uint)((c.At + 13628))), c.A0);
                c.RA = 2147655656;
                _SpuCallback(c, m);
            }
            c.V0 = c.S0;
            // addu      $v0, $s0, $zero
            c.RA = mem.ReadU32(((uint)(c.SP) + 20));
            // lw        $ra, 0x14($sp)
            c.S0 = mem.ReadU32(((uint)(c.SP) + 16));
            // lw        $s0, 0x10($sp)
            c.SP = c.SP + 24;
            // addiu     $sp, $sp, 0x18
        }
        /// <summary>
        /// Forwards A0 to InterruptCallback as its second argument, with 9 as the first. A1 must be
        /// copied before A0 is overwritten.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void _SpuCallback(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            mem.WriteU32(((uint)(c.SP) + 16), c.RA);
            c.A1 = c.A0;
            // addu      $a1, $a0, $zero
            c.A0 = 9;
            // addiu     $a0, $zero, 0x9
            c.RA = 2147655700;
            InterruptCallback(c, m);
            c.RA = mem.ReadU32(((uint)(c.SP) + 16));
            // lw        $ra, 0x10($sp)
            c.SP = c.SP + 24;
            // addiu     $sp, $sp, 0x18
        }
        /// <summary>
        /// Keeps the low 24 bits of A1: bits 0-15 go to one halfword and bits 16-23 to the next. A0
        /// = 0 writes them at base+0x18C/0x18E and clears those bits in the word at 0x800330F4. A0
        /// = 1 writes them at base+0x188/0x18A and sets those bits. Any other A0 changes nothing,
        /// and V0 is never set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpuSetKey(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.V0 = 16711680;
            // lui       $v0, $v0, 0xFF
            c.V0 = c.V0 | (uint)(65535);
            // ori       $v0, $v0, 0xFFFF
            c.A1 = c.A1 & c.V0;
            // and       $a1, $a1, $v0
            c.A3 = c.A1 >> (int)(16);
            // srl       $a3, $a1, 16
            c.A2 = c.A1;
            // For example, A1 = 0x12810003 is masked to 0x810003 and split into 0x0003 and 0x0081.
            // The halfword store keeps only the low 16 bits of A2.
            if (c.A0 == (uint)(0))
            {
                c.V0 = 2147680256;
                c.V0 = mem.ReadU32(((uint)(c.V0) + 13572));
                // lw        $v0, 0x3504($v0)
                c.V1 = 2147680256;
                c.V1 = mem.ReadU32(((uint)(c.V1) + 12532));
                // lw        $v1, 0x30F4($v1)
                mem.WriteU16(((uint)(c.V0) + 396), (ushort)c.A2);
                // sh        $a2, 0x18C($v0)
                mem.WriteU16(((uint)(c.V0) + 398), (ushort)c.A3);
                // sh        $a3, 0x18E($v0)
                c.V0 = ~(0 | c.A1);
                // nor       $v0, $zero, $a1
                c.V0 = c.V0 & c.V1;
                // and       $v0, $v0, $v1
                c.At = 2147680256;
                mem.WriteU32(((uint)((c.At + 12532))), c.V0);
                // sw        $v0, 0x30F4($at)
            }
            else
            {
                c.V0 = 1;
                // addiu     $v0, $zero, 0x1
                if (c.A0 == c.V0)
                {
                    c.V0 = 2147680256;
                    c.V0 = mem.ReadU32(((uint)(c.V0) + 12532));
                    // lw        $v0, 0x30F4($v0)
                    c.V1 = 2147680256;
                    c.V1 = mem.ReadU32(((uint)(c.V1) + 13572));
                    // lw        $v1, 0x3504($v1)
                    c.V0 = c.A1 | c.V0;
                    // or        $v0, $a1, $v0
                    mem.WriteU16(((uint)(c.V1) + 392), (ushort)c.A2);
                    // sh        $a2, 0x188($v1)
                    mem.WriteU16(((uint)(c.V1) + 394), (ushort)c.A3);
                    // sh        $a3, 0x18A($v1)
                    c.At = 2147680256;
                    mem.WriteU32(((uint)((c.At + 12532))), c.V0);
                    // sw        $v0, 0x30F4($at)
                }
            }
        }
        /// <summary>
        /// Passes A0 through to _SpuSetVoiceAttr with A1 = 0, A2 = 23 and A3 = 0. V0 is whatever
        /// that call returns.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void SpuSetVoiceAttr(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = c.SP - 24;
            mem.WriteU32(((uint)(c.SP) + 16), c.RA);
            c.A1 = 0;
            // addu      $a1, $zero, $zero
            c.A2 = 23;
            // addiu     $a2, $zero, 0x17
            c.A3 = 0;
            // addu      $a3, $zero, $zero
            c.RA = 2147655860;
            _SpuSetVoiceAttr(c, m);
            c.RA = mem.ReadU32(((uint)(c.SP) + 16));
            // lw        $ra, 0x10($sp)
            c.SP = c.SP + 24;
            // addiu     $sp, $sp, 0x18
        }
    }
}
