/*
 * Runs a set of routines that work on objects and on linked 52-byte records in emulated memory,
 * all through the registers of the CpuContext. Arguments come in A0..A2 and results go back in V0,
 * and routines that call others keep callee registers and RA in a frame below SP. A selector word
 * at 0x80180000 - 23900 is read by several methods and chooses between two offsets or two sets of
 * constants. EntityWeaponAttack_w0_044 is driven once per call by a step counter at object +44
 * through a jump table; its handlers change counters and scales in the object and then rewrite 16
 * records plus a 17th, found by following link words from an index kept at +100.
 * DestroyEntity_w0_044 passes that index to a function pointer when a flag bit is set, and then
 * zeroes the object; the attack code calls it when setup fails and when the last phase ends.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    /// <summary>
    /// Holds no C# state of its own. Everything the methods share lives in CpuContext registers and
    /// in emulated memory at fixed addresses.
    /// </summary>
    public static class SoTN_w0_044
    {
        /// <summary>
        /// Takes an object address in A0. If bit 0x800000 of the word at +52 is set, it calls a
        /// function pointer with the word at +100. In every case it then zeroes the first 188 bytes
        /// of the object. A0 is copied into S0 because A0 is reused as the callback argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntity_w0_044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Opens a 24-byte frame with S0 at SP+16 and RA at SP+20. Both are read back just
            // before SP is restored.
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            // Masks with 8388608 (bit 0x800000). When the bit is clear the callback is skipped and
            // the method goes straight to the clearing loop.
            c.V0 = mem.ReadU32(c.S0 + 52u);
            c.V1 = 8388608u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u) goto LAB_11d5c;
            // Loads the target address from a fixed slot in memory. Dispatcher.Call runs the code
            // at that address, with A0 holding the object's +100 word.
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.A0 = mem.ReadU32(c.S0 + 100u);
            c.RA = 2149032696u; // 0x8017A2F8
            Dispatcher.Call(c, m, c.V0);
        LAB_11d5c:
            c.A0 = c.S0;
            c.A1 = 47u;
            c.V1 = 0u;
        LAB_11d64:
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0 + 0u, 0u);
            c.V1 = c.V1 + 1u;
            // This is a signed compare made after each write. When V1 reaches 47 the loop exits
            // without the in-loop pointer step.
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0u) goto LAB_11d7c;
            c.A0 = c.A0 + 4u;
            goto LAB_11d64;
        LAB_11d7c:
            c.A0 = c.A0 + 4u;
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// A0 indexes a word table at 0x80180000 - 23904. When the chosen entry is zero, nothing is
        /// copied and nothing is uploaded. Otherwise 384 halfwords are copied from that address
        /// into a 768-byte slot of the buffer at 0x80070000 - 4660, and SoTN_main.LoadImage is
        /// called.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadWeaponPalette_w0_044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 32u;
            c.V1 = 2149056512u; // 0x80180000
            // This is the shared selector word; the SetSpriteBank methods,
            // SetWeaponProperties_w0_044 and EntityWeaponAttack_w0_044 also read it. Here it picks
            // the destination slot.
            c.V1 = mem.ReadU32(c.V1 - 23900u);
            // Turns the index into a byte offset, so index 3 reads the table word at +12.
            c.A0 = c.A0 << 2;
            mem.WriteU32(c.SP + 24u, c.RA);
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.A0;
            c.A1 = mem.ReadU32(c.At - 23904u);
            // Computes selector * 768 as ((v << 1) + v) << 8. Selector 0 targets the buffer start
            // and selector 1 targets offset 768, so a full 384-halfword copy stays inside its own
            // slot.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 8;
            c.V1 = 2147942400u; // 0x80070000
            c.V1 = c.V1 - 4660u;
            // A zero source entry still computes the destination, but then goes straight to the
            // epilogue.
            if (c.A1 == 0u)
            {
                c.V1 = c.V0 + c.V1;
            }
            else
            {
                c.V1 = c.V0 + c.V1;
                c.A0 = 0u;
                // Copies one halfword per pass and advances both pointers by 2. The count test
                // comes after the write, so exactly 384 halfwords (768 bytes) are moved.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = mem.ReadU16(c.A1 + 0u);
                    c.A1 = c.A1 + 2u;
                    c.A0 = c.A0 + 1u;
                    mem.WriteU16(c.V1 + 0u, (ushort)(c.V0));
                    c.V0 = (uint)((int)c.A0 < 384 ? 1 : 0);
                    if (c.V0 == 0u) break;
                    c.V1 = c.V1 + 2u;
                }
                // V1 ends one halfword past the last write. It is not used after this point.
                c.V1 = c.V1 + 2u;
                // Builds four halfwords at SP+16..SP+22 holding 0, 241, 256 and 3. A0 points at
                // them and A1 holds the buffer base without the slot offset; these are the two
                // arguments handed to LoadImage.
                c.V0 = 256u;
                mem.WriteU16(c.SP + 20u, (ushort)(c.V0));
                c.V0 = 3u;
                mem.WriteU16(c.SP + 22u, (ushort)(c.V0));
                c.V0 = 241u;
                c.A0 = c.SP + 16u;
                c.A1 = 2147942400u; // 0x80070000
                c.A1 = c.A1 - 4660u;
                mem.WriteU16(c.SP + 16u, (ushort)(0u));
                mem.WriteU16(c.SP + 18u, (ushort)(c.V0));
                c.RA = 2149032884u; // 0x8017A3B4
                SoTN_main.LoadImage(c, m);
            }
            // Reloads RA from SP+24 and frees the 32-byte frame. This happens whether or not the
            // upload ran.
            c.RA = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Stores A0 into a word of the record whose address is held at 0x80040000 - 14456. The
        /// word is at +64 when the selector is zero and at +72 otherwise. For example, a record at
        /// X with selector 1 gets A0 written at X + 72. The method uses no frame and makes no
        /// calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank1_w0_044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147745792u; // 0x80040000
            c.V1 = mem.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u; // 0x80180000
            c.V0 = mem.ReadU32(c.V0 - 23900u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 64u;
            }
            else
            {
                c.V1 = c.V1 + 64u;
                c.V1 = c.V1 + 8u;
            }
            mem.WriteU32(c.V1 + 0u, c.A0);
            return;
        }

        /// <summary>
        /// Works the same way as SetSpriteBank1_w0_044 but one word further on, at +68 or +76. The
        /// two methods therefore never overwrite each other's word.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetSpriteBank2_w0_044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 2147745792u; // 0x80040000
            c.V1 = mem.ReadU32(c.V1 - 14456u);
            c.V0 = 2149056512u; // 0x80180000
            c.V0 = mem.ReadU32(c.V0 - 23900u);
            if (c.V0 == 0u)
            {
                c.V1 = c.V1 + 68u;
            }
            else
            {
                c.V1 = c.V1 + 68u;
                c.V1 = c.V1 + 8u;
            }
            mem.WriteU32(c.V1 + 0u, c.A0);
            return;
        }

        /// <summary>
        /// A0 selects a mode. Mode 0 always destroys the fixed object at 0x80070000 + 16280. Mode 1
        /// destroys it only when the halfword at 0x80070000 + 12136 is nonzero, and then clears
        /// that halfword. Any other mode does nothing beyond saving and restoring registers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DestroyEntityWeapon_w0_044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the mode across the call below. DestroyEntity_w0_044 restores S0 from its
            // own frame, so the second test still sees the caller's mode.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            if (c.S0 == 0u)
            {
                c.A0 = 2147942400u; // 0x80070000
                c.A0 = c.A0 + 16280u;
                c.RA = 2149033016u; // 0x8017A438
                DestroyEntity_w0_044(c, m);
            }
            // In mode 0, S0 is still 0 here, so the mode-1 branch is skipped after the destroy.
            c.V0 = 1u;
            if (c.S0 == c.V0)
            {
                // S0 is reused as the address of the halfword. The caller's S0 comes back from
                // SP+16 at the end.
                c.S0 = 2147942400u; // 0x80070000
                c.S0 = c.S0 + 12136u;
                c.V0 = mem.ReadU16(c.S0 + 0u);
                if (c.V0 != 0u)
                {
                    c.A0 = 2147942400u; // 0x80070000
                    c.A0 = c.A0 + 16280u;
                    c.RA = 2149033068u; // 0x8017A46C
                    DestroyEntity_w0_044(c, m);
                    // The halfword is cleared after the destroy, so a repeated mode-1 call does
                    // nothing until the halfword becomes nonzero again.
                    mem.WriteU16(c.S0 + 0u, (ushort)(0u));
                }
            }
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
            return;
        }

        /// <summary>
        /// A0 is an object (kept in S0) and A1 a mode (kept in S1). A function pointer at
        /// 0x80040000 - 14384 is called with the selector, a buffer at SP+16 and the signed
        /// halfword at object +174. Modes 0 and 1 then copy seven buffer fields into the object and
        /// call the pointer at 0x80040000 - 14332 with the object. Mode 2 copies one field, and
        /// other modes copy nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetWeaponProperties_w0_044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 72u, c.S0);
            c.S0 = c.A0;
            c.A0 = 2149056512u; // 0x80180000
            c.A0 = mem.ReadU32(c.A0 - 23900u);
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14384u);
            mem.WriteU32(c.SP + 76u, c.S1);
            c.S1 = c.A1;
            mem.WriteU32(c.SP + 80u, c.RA);
            // This value is sign-extended, so a stored 0xFFFF is passed on as -1.
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 174u);
            c.A1 = c.SP + 16u;
            c.RA = 2149033144u; // 0x8017A4B8
            Dispatcher.Call(c, m, c.V0);
            // A negative mode only computes a compare flag here and then goes to the final check
            // at +60.
            if ((int)c.S1 < 0)
            {
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
            }
            else
            {
                // Modes 0 and 1 take the full copy path. Mode 2 is tested separately, and any
                // value of 3 or more falls through.
                c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 2u;
                    // Buffer offsets map to object fields as follows: +8 to +64, +12 to +66, +40
                    // to +60, byte +26 to byte +73, +38 to +88, +42 to +106, and +48 to +50.
                    c.V0 = mem.ReadU16(c.SP + 24u);
                    mem.WriteU16(c.S0 + 64u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.SP + 28u);
                    mem.WriteU16(c.S0 + 66u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.SP + 56u);
                    mem.WriteU16(c.S0 + 60u, (ushort)(c.V0));
                    c.V0 = mem.ReadU8(c.SP + 42u);
                    mem.WriteU8(c.S0 + 73u, (byte)(c.V0));
                    c.V0 = mem.ReadU16(c.SP + 54u);
                    mem.WriteU16(c.S0 + 88u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.SP + 58u);
                    mem.WriteU16(c.S0 + 106u, (ushort)(c.V0));
                    c.V0 = mem.ReadU16(c.SP + 64u);
                    mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                    // The second callback runs only after every copy above, with A0 set to the
                    // object.
                    c.V0 = 2147745792u; // 0x80040000
                    c.V0 = mem.ReadU32(c.V0 - 14332u);
                    c.A0 = c.S0;
                    c.RA = 2149033280u; // 0x8017A540
                    Dispatcher.Call(c, m, c.V0);
                }
                else
                {
                    c.V0 = 2u;
                    // Mode 2 refreshes only +64, taken from buffer offset 8. It leaves +60 as it
                    // was before the call.
                    if (c.S1 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.SP + 24u);
                        mem.WriteU16(c.S0 + 64u, (ushort)(c.V0));
                    }
                }
            }
            // This check applies to every mode. When the halfword at +60 equals 4, +64 is forced
            // to 255, replacing any value just copied.
            c.V1 = mem.ReadU16(c.S0 + 60u);
            c.V0 = 4u;
            if (c.V1 != c.V0)
            {
                c.V0 = 255u;
            }
            else
            {
                c.V0 = 255u;
                mem.WriteU16(c.S0 + 64u, (ushort)(c.V0));
            }
            c.RA = mem.ReadU32(c.SP + 80u);
            c.S1 = mem.ReadU32(c.SP + 76u);
            c.S0 = mem.ReadU32(c.SP + 72u);
            c.SP = c.SP + 88u;
            return;
        }

        /// <summary>
        /// Advances the object in A0 (kept in S2) by one frame. The halfword step at +44 selects a
        /// handler from a six-entry table. Handlers change the scales at +144 and +148, a size at
        /// +26 and some countdowns, and they advance the step when a phase ends. Most handlers then
        /// fall into the shared pass that positions 16 linked records. A step of 6 or more skips
        /// the handlers and runs only that pass.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponAttack_w0_044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // The selector sets two values. When it is zero, S4 = 272 and S3 = 0; otherwise S4 =
            // 296 and S3 = 128. S4 is written to record +14, and S3 is OR-ed into the bytes at
            // +13, +25, +37 and +49.
            c.V0 = 2149056512u; // 0x80180000
            c.V0 = mem.ReadU32(c.V0 - 23900u);
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 32u, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 40u, c.S4);
            c.S4 = 272u;
            mem.WriteU32(c.SP + 36u, c.S3);
            c.S3 = 0u;
            // The 64-byte frame keeps RA, FP and S7..S0 at SP+60 down to SP+24. SP+16 is a local
            // flag.
            mem.WriteU32(c.SP + 60u, c.RA);
            mem.WriteU32(c.SP + 56u, c.FP);
            mem.WriteU32(c.SP + 52u, c.S7);
            mem.WriteU32(c.SP + 48u, c.S6);
            mem.WriteU32(c.SP + 44u, c.S5);
            mem.WriteU32(c.SP + 28u, c.S1);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.SP + 24u, c.S0);
            }
            else
            {
                mem.WriteU32(c.SP + 24u, c.S0);
                c.S4 = 296u;
                c.S3 = 128u;
            }
            c.V1 = mem.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            // Clears the local flag. Only the last two handlers set it to 1, and it gates the
            // four-corner block after the ring loop.
            mem.WriteU32(c.SP + 16u, 0u);
            if (c.V0 == 0u) goto LAB_ring;
            // The handler table holds word addresses at 0x80180000 - 23896, four bytes per step.
            c.V0 = c.V1 << 2;
            c.At = 2149056512u; // 0x80180000
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 23896u);
            // An address that matches a handler here jumps inside this method. Any other table
            // value is run through Dispatcher.Call, and the method returns at once.
            switch (c.V0)
            {
                case 0x8017A5FC: goto LAB_8017a5fc;
                case 0x8017A7F0: goto LAB_8017a7f0;
                case 0x8017A844: goto LAB_8017a844;
                case 0x8017A968: goto LAB_8017a968;
                case 0x8017A9A0: goto LAB_8017a9a0;
                case 0x8017AA3C: goto LAB_8017aa3c;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        // Setup handler. It calls the pointer at 0x80040000 - 14408 with 4 and 17 and keeps the
        // sign-extended low 16 bits of the result. That value is stored at +100 and used from then
        // on as the record index.
        LAB_8017a5fc:
            c.A0 = 4u;
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 17u;
            c.RA = 2149033492u; // 0x8017A614
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            mem.WriteU32(c.S2 + 100u, c.V1);
            // A result of -1 zeroes the object with DestroyEntity_w0_044 and goes straight to the
            // epilogue. No records are touched in that case.
            if (c.V1 == c.V0)
            {
                c.A0 = c.S2;
                c.RA = 2149033520u; // 0x8017A630
                DestroyEntity_w0_044(c, m);
                goto LAB_epilogue;
            }
            // Computes record address = index * 52 + (0x80080000 + 28652), since ((i * 3) << 2 +
            // i) << 2 = 52i; index 2 therefore starts 104 bytes in. After the first record, the
            // loop follows each record's link word at +0 rather than this stride.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.S1 = 0u;
            // T2 and T1 (122 and 124) replace the end records' values. A0 starts at 0 and A1 at 7,
            // and both rise by 8 on every pass.
            c.T2 = 122u;
            c.T1 = 124u;
            c.V0 = c.S3;
            c.A3 = c.V0 | 72u;
            c.A2 = c.V0 | 127u;
            c.A1 = 7u;
            c.A0 = 0u;
            while (true)
            {
                Interrupts.Poll(c, m);
                // For the first eight records, bytes +12/+36 get (7 - i) * 8 + 71 and bytes
                // +24/+48 get (7 - i) * 8 + 64. So i = 0 gives 127 and 120, and i = 7 gives 71 and
                // 64.
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.V0 = 7u;
                    c.V0 = c.V0 - c.S1;
                    c.V0 = c.V0 << 3;
                    c.V1 = c.V0 + 64u;
                    c.V0 = c.V0 + 71u;
                    mem.WriteU8(c.S0 + 48u, (byte)(c.V1));
                    mem.WriteU8(c.S0 + 24u, (byte)(c.V1));
                    mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                }
                else
                {
                    // Records 8 to 15 take A0 for +12/+36 and A1 for +24/+48. At i = 8 these are
                    // 64 and 71, and at i = 15 they are 120 and 127, mirroring the first half.
                    c.V0 = c.A0;
                    mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                    c.V0 = c.A1;
                    mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
                    mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                }
                c.V0 = 15u;
                // Records 0 and 15 are overwritten with 122 in +12/+36 and 124 in +24/+48.
                if (c.S1 == 0u || c.S1 == c.V0)
                {
                    mem.WriteU8(c.S0 + 36u, (byte)(c.T2));
                    mem.WriteU8(c.S0 + 12u, (byte)(c.T2));
                    mem.WriteU8(c.S0 + 48u, (byte)(c.T1));
                    mem.WriteU8(c.S0 + 24u, (byte)(c.T1));
                }
                // Every record also gets these values: +50 = 53, +38 = 444, +14 = S4, +26 = 25,
                // +13/+25 = S3 | 72 and +37/+49 = S3 | 127.
                c.A1 = c.A1 + 8u;
                c.S1 = c.S1 + 1u;
                c.V0 = 53u;
                mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
                c.V0 = 444u;
                c.T0 = 25u;
                mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                mem.WriteU8(c.S0 + 25u, (byte)(c.A3));
                mem.WriteU8(c.S0 + 13u, (byte)(c.A3));
                mem.WriteU8(c.S0 + 49u, (byte)(c.A2));
                mem.WriteU8(c.S0 + 37u, (byte)(c.A2));
                mem.WriteU16(c.S0 + 14u, (ushort)(c.S4));
                mem.WriteU16(c.S0 + 26u, (ushort)(c.T0));
                // Moves to the linked next record. After the sixteenth pass S0 points at the 17th
                // record, which is filled below.
                c.S0 = mem.ReadU32(c.S0 + 0u);
                if (c.V0 == 0u) break;
                c.A0 = c.A0 + 8u;
            }
            c.A0 = c.A0 + 8u;
            c.V1 = c.S3;
            c.A0 = c.V1 | 72u;
            c.V1 = c.V1 | 127u;
            // The 17th record gets 128 in its twelve bytes at +4..6, +16..18, +28..30 and +40..42.
            // It also gets +50 = 61, +38 = 446 and +14 = S4 + 1, values not given to the ring
            // records.
            c.V0 = 55u;
            mem.WriteU8(c.S0 + 48u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
            c.V0 = 128u;
            mem.WriteU8(c.S0 + 41u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 42u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 40u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 29u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 30u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 28u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 17u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 18u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 16u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
            mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
            c.V0 = 61u;
            mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            c.V0 = 446u;
            mem.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.V0 = c.S4 + 1u;
            mem.WriteU16(c.S0 + 14u, (ushort)(c.V0));
            // This constant goes into the object word at +52. It has bit 0x800000 set, so a later
            // DestroyEntity_w0_044 on this object passes +100 to its callback.
            c.V0 = 75563008u; 
            mem.WriteU8(c.S0 + 49u, (byte)(c.V1));
            mem.WriteU8(c.S0 + 37u, (byte)(c.V1));
            c.V1 = 64u;
            mem.WriteU8(c.S0 + 36u, (byte)(0u));
            mem.WriteU8(c.S0 + 12u, (byte)(0u));
            mem.WriteU8(c.S0 + 25u, (byte)(c.A0));
            mem.WriteU8(c.S0 + 13u, (byte)(c.A0));
            mem.WriteU16(c.S0 + 26u, (ushort)(c.T0));
            mem.WriteU32(c.S2 + 52u, c.V0);
            // Sets the starting values: +148 = 384 and +144 = 0. +138 = 64 is the amount added to
            // each angle-table word on every ring pass, and +130 and +6 both start at 64.
            c.V0 = 384u;
            mem.WriteU16(c.S2 + 138u, (ushort)(c.V1));
            mem.WriteU16(c.S2 + 148u, (ushort)(c.V0));
            mem.WriteU16(c.S2 + 144u, (ushort)(0u));
            mem.WriteU16(c.S2 + 130u, (ushort)(c.V1));
            mem.WriteU16(c.S2 + 6u, (ushort)(c.V1));
            // Calls the pointer at 0x80040000 - 14372 with 1713. The same pointer is called with
            // 1590 when the step after the growth phase ends.
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1713u;
            c.RA = 2149033948u; // 0x8017A7DC
            Dispatcher.Call(c, m, c.V0);
            // The global word at 0x80090000 + 29728 is set to 2 here. The last handler sets it
            // back to 0 just before destroying the object.
            c.V0 = 2u;
            c.At = 2148073472u; // 0x80090000
            mem.WriteU32(c.At + 29728u, c.V0);
            goto LAB_next_step;
        // +144 rises by 4 per frame up to 256, which takes 64 frames from 0. +148 falls by 4, and
        // the step advances once it drops below 64; from 384 that happens on frame 81, at 60.
        LAB_8017a7f0:
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 + 4u;
            mem.WriteU16(c.S2 + 144u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            // The signed compare with 257 clamps any value above 256 back to 256.
            if (c.V0 == 0u)
            {
                c.V0 = 256u;
                mem.WriteU16(c.S2 + 144u, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S2 + 148u);
            c.V0 = c.V0 - 4u;
            mem.WriteU16(c.S2 + 148u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            c.FP = 64u;
            if (c.V0 == 0u) goto LAB_ring_body;
            goto LAB_next_step;
        // Uses the same +144 climb, but +148 falls by only 1 per frame. While +148 stays
        // non-negative, the step is unchanged and only the ring pass runs.
        LAB_8017a844:
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 + 4u;
            mem.WriteU16(c.S2 + 144u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = 256u;
                mem.WriteU16(c.S2 + 144u, (ushort)(c.V0));
            }
            c.V0 = mem.ReadU16(c.S2 + 148u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 148u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.FP = 64u;
            // Shifting the new value left by 16 puts bit 15 in the sign bit. A non-negative result
            // keeps the phase going.
            if ((int)c.V0 >= 0) goto LAB_ring_body;
            // When +148 goes below zero, it is reset to 0 and the pointer at 0x80040000 - 14308 is
            // called with 2. The 16 records are then rewritten from the index at +100.
            c.A0 = 2u;
            mem.WriteU16(c.S2 + 148u, (ushort)(0u));
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14308u);
            c.S1 = 0u;
            c.RA = 2149034148u; // 0x8017A8A4
            Dispatcher.Call(c, m, c.V0);
            c.A1 = c.S3;
            c.A2 = c.A1 | 71u;
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.A0 = 8u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            // Record i gets 8i in +12/+36 and 8(i + 1) in +24/+48, so i = 3 gives 24 and 32. It
            // also gets S3 in +13/+25 and S3 | 71 in +37/+49, and its +50 is cleared.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.S1 << 3;
                c.V1 = c.A0;
                c.S1 = c.S1 + 1u;
                mem.WriteU8(c.S0 + 36u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 12u, (byte)(c.V0));
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                mem.WriteU8(c.S0 + 48u, (byte)(c.V1));
                mem.WriteU8(c.S0 + 24u, (byte)(c.V1));
                mem.WriteU8(c.S0 + 25u, (byte)(c.A1));
                mem.WriteU8(c.S0 + 13u, (byte)(c.A1));
                mem.WriteU8(c.S0 + 49u, (byte)(c.A2));
                mem.WriteU8(c.S0 + 37u, (byte)(c.A2));
                mem.WriteU16(c.S0 + 50u, (ushort)(0u));
                c.S0 = mem.ReadU32(c.S0 + 0u);
                if (c.V0 == 0u) break;
                c.A0 = c.A0 + 8u;
            }
            c.A0 = c.A0 + 8u;
            c.V0 = 15u;
            c.FP = 64u;
            if (c.S1 == c.V0)
            {
                c.V0 = mem.ReadU8(c.S0 + 24u);
                c.V1 = mem.ReadU8(c.S0 + 48u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 - 1u;
                mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 48u, (byte)(c.V1));
            }
            // Sets the countdown at +124 to 32, adds 8 to +130 and subtracts 8 from +6. The step
            // is bumped here directly instead of through LAB_next_step, and the ring pass follows.
            c.A0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = 32u;
            mem.WriteU16(c.S2 + 124u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 130u);
            c.V1 = mem.ReadU16(c.S2 + 6u);
            c.A0 = c.A0 + 1u;
            c.V0 = c.V0 + 8u;
            c.V1 = c.V1 - 8u;
            mem.WriteU16(c.S2 + 130u, (ushort)(c.V0));
            mem.WriteU16(c.S2 + 6u, (ushort)(c.V1));
            mem.WriteU16(c.S2 + 44u, (ushort)(c.A0));
            goto LAB_ring_body;
        // Counts +124 down once per frame. At zero it sets +28 = 128, +26 = 0 and +126 = 10. It
        // then advances through LAB_store_step, which increments the step value already loaded
        // into V0.
        LAB_8017a968:
            c.V0 = mem.ReadU16(c.S2 + 124u);
            c.V0 = c.V0 - 1u;
            mem.WriteU16(c.S2 + 124u, (ushort)(c.V0));
            c.V0 = c.V0 << 16;
            c.FP = 64u;
            if (c.V0 != 0u) goto LAB_ring_body;
            c.V0 = 128u;
            mem.WriteU16(c.S2 + 28u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V1 = 10u;
            mem.WriteU16(c.S2 + 26u, (ushort)(0u));
            mem.WriteU16(c.S2 + 126u, (ushort)(c.V1));
            goto LAB_store_step;
        // Sets the local flag, then adds +126 to +26 and 2 to +126 each frame. After n frames +26
        // = 10n + n(n - 1), which is 532 on frame 19 and 910 on frame 26. From +26 >= 513 the byte
        // at +28 also drops by 1 per frame, and once +26 reaches 897 the step ends.
        LAB_8017a9a0:
            c.V0 = mem.ReadU16(c.S2 + 26u);
            c.V1 = mem.ReadU16(c.S2 + 126u);
            c.T3 = 1u;
            mem.WriteU32(c.SP + 16u, c.T3);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S2 + 26u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 126u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
            c.V0 = c.V0 + 2u;
            c.V1 = (uint)((int)c.V1 < 513 ? 1 : 0);
            mem.WriteU16(c.S2 + 126u, (ushort)(c.V0));
            if (c.V1 != 0u) goto LAB_ring;
            c.V0 = mem.ReadU16(c.S2 + 28u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
            c.V0 = c.V0 - 1u;
            c.V1 = (uint)((int)c.V1 < 897 ? 1 : 0);
            mem.WriteU16(c.S2 + 28u, (ushort)(c.V0));
            if (c.V1 != 0u) goto LAB_ring;
            // Adds 500 to the word at 0x80090000 + 31656, and caps it at the word four bytes later
            // when the sum is not below it. For example, 900 with a cap of 1000 becomes 1400 and
            // is then set to 1000.
            c.V1 = 2148073472u; // 0x80090000
            c.V1 = c.V1 + 31656u;
            c.V0 = mem.ReadU32(c.V1 + 0u);
            c.A0 = 2148073472u; // 0x80090000
            c.A0 = mem.ReadU32(c.A0 + 31660u);
            c.V0 = c.V0 + 500u;
            mem.WriteU32(c.V1 + 0u, c.V0);
            c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            if (c.V0 == 0u)
            {
                mem.WriteU32(c.V1 + 0u, c.A0);
            }
            c.V0 = 2147745792u; // 0x80040000
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1590u;
            c.RA = 2149034536u; // 0x8017AA28
            Dispatcher.Call(c, m, c.V0);
        // Common step advance: reloads +44 and adds 1. Falls into the ring pass with FP = 64.
        LAB_next_step:
            c.V0 = mem.ReadU16(c.S2 + 44u);
        LAB_store_step:
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
            goto LAB_ring;
        // Last handler. +26 keeps growing by a rising step, and +28 falls by 1 per frame but is
        // held at 0. Every ring record's +50 is set to 53, +144 drops by 3 and +148 rises by 6.
        LAB_8017aa3c:
            c.V0 = mem.ReadU16(c.S2 + 26u);
            c.V1 = mem.ReadU16(c.S2 + 126u);
            c.T3 = 1u;
            mem.WriteU32(c.SP + 16u, c.T3);
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.S2 + 26u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 126u);
            c.V1 = mem.ReadU16(c.S2 + 28u);
            c.V0 = c.V0 + 2u;
            c.V1 = c.V1 - 1u;
            mem.WriteU16(c.S2 + 28u, (ushort)(c.V1));
            c.V1 = c.V1 << 16;
            mem.WriteU16(c.S2 + 126u, (ushort)(c.V0));
            if ((int)c.V1 < 0)
            {
                mem.WriteU16(c.S2 + 28u, (ushort)(0u));
            }
            c.S1 = 0u;
            c.V0 = mem.ReadU32(c.S2 + 100u);
            c.A0 = 53u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u; // 0x80080000
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            // S1 is incremented before the loop, so it runs for S1 = 1 through 16, giving 16
            // writes.
            c.S1 = c.S1 + 1u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                mem.WriteU16(c.S0 + 50u, (ushort)(c.A0));
                c.S0 = mem.ReadU32(c.S0 + 0u);
                if (c.V0 == 0u) break;
                c.S1 = c.S1 + 1u;
            }
            c.S1 = c.S1 + 1u;
            c.S1 = c.S1 - 1u;
            c.V0 = mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 - 3u;
            mem.WriteU16(c.S2 + 144u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S2 + 148u);
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 144u);
            c.V0 = c.V0 + 6u;
            mem.WriteU16(c.S2 + 148u, (ushort)(c.V0));
            // Once +144 goes negative, the global word is cleared, +144 is zeroed and the object
            // is destroyed; starting from 256, that happens on the 86th frame at -2. The ring pass
            // is skipped on that frame.
            if ((int)c.V1 < 0)
            {
                c.A0 = c.S2;
                c.At = 2148073472u; // 0x80090000
                mem.WriteU32(c.At + 29728u, 0u);
                mem.WriteU16(c.A0 + 144u, (ushort)(0u));
                c.RA = 2149034744u; // 0x8017AAF8
                DestroyEntity_w0_044(c, m);
                goto LAB_epilogue;
            }
        // FP is the x base for the ring pass, and 192 - FP = 128 is the width spread over the 16
        // records.
        LAB_ring:
            c.FP = 64u;
        LAB_ring_body:
            c.S1 = 0u;
            c.S6 = mem.ReadU16(c.S2 + 6u);
            c.V0 = mem.ReadU16(c.S2 + 130u);
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.V0 = c.S6 + c.V0;
            c.S7 = c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = c.S1 << 2;
            // Record i uses angle i, and its neighbour j = (i + 1) mod 16 uses the next word of
            // the 16-word angle table at 0x80180000 - 23968. The offset (rsin(angle) >> 5) *
            // (+148) / 256 goes to +10/+34 for i and to +22/+46 for j.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.T3 = 2149056512u; // 0x80180000
                c.T3 = c.T3 - 23968u;
                c.S4 = c.V0 + c.T3;
                c.A0 = (uint)(short)mem.ReadU16(c.S4 + 0u);
                c.RA = 2149034840u; // 0x8017AB58
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 148u);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mult = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult;
                c.HI = (uint)(mult >> 32);
                c.V1 = c.LO;
                c.S3 = c.S1 + 1u;
                // Adding 255 to a negative product before the shift by 8 makes the result round
                // toward zero, like a signed divide by 256.
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 255u;
                }
                c.A0 = c.S3;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.S6 + c.V1;
                c.V1 = c.S7 + c.V1;
                mem.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 34u, (ushort)(c.V1));
                // Takes S3 modulo 16 by shifting right 4 and back left 4. S3 = 16 wraps to 0, so
                // record 15 pairs with angle 0.
                if ((int)c.S3 < 0)
                {
                    c.A0 = c.S1 + 16u;
                }
                c.V0 = (uint)((int)c.A0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.S3 - c.V0;
                c.V0 = c.V0 << 2;
                c.T3 = 2149056512u; // 0x80180000
                c.T3 = c.T3 - 23968u;
                c.S5 = c.V0 + c.T3;
                c.A0 = (uint)(short)mem.ReadU16(c.S5 + 0u);
                c.RA = 2149034940u; // 0x8017ABBC
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 148u);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mult2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult2;
                c.HI = (uint)(mult2 >> 32);
                c.V1 = c.LO;
                c.V0 = c.FP << 16;
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 255u;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                // Sets the x values FP + (128 * i) / 16 in +8/+32 and FP + (128 * (i + 1)) / 16 in
                // +20/+44. With FP = 64, i = 3 gives 88 and 96, and i = 15 gives 184 and 192,
                // because the x index is not wrapped.
                c.T3 = 192u; 
                c.A0 = c.T3 - c.V0;
                long mult3 = (long)(int)c.A0 * (long)(int)c.S1;
                c.LO = (uint)mult3;
                c.HI = (uint)(mult3 >> 32);
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.S6 + c.V1;
                c.V1 = c.S7 + c.V1;
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = c.LO;
                mem.WriteU16(c.S0 + 46u, (ushort)(c.V1));
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 15u;
                }
                long mult4 = (long)(int)c.A0 * (long)(int)c.S3;
                c.LO = (uint)mult4;
                c.HI = (uint)(mult4 >> 32);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.FP + c.V0;
                mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 15u;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.FP + c.V0;
                mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                c.A0 = (uint)(short)mem.ReadU16(c.S4 + 0u);
                c.RA = 2149035080u; // 0x8017AC48
                SoTN_main.rsin(c, m);
                // Computes ((rsin(angle) + 4096) >> 6) * (+144) / 256 and stores it in six bytes
                // for angle i. A sine of 0 with +144 at 256 gives 64.
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mult5 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult5;
                c.HI = (uint)(mult5 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 255u;
                }
                c.V0 = c.V0 >> 8;
                mem.WriteU8(c.S0 + 30u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 29u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 28u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
                c.A0 = (uint)(short)mem.ReadU16(c.S5 + 0u);
                c.RA = 2149035152u; // 0x8017AC90
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mult6 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult6;
                c.HI = (uint)(mult6 >> 32);
                c.V0 = c.LO;
                c.S1 = c.S3;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 255u;
                }
                c.V0 = c.V0 >> 8;
                mem.WriteU8(c.S0 + 42u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 41u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 40u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 18u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 17u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 16u, (byte)(c.V0));
                // Adds the signed halfword at +138 to each angle-table word on every pass, so the
                // offsets above change from call to call.
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 138u);
                c.V1 = mem.ReadU32(c.S4 + 0u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S4 + 0u, c.V0);
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                // Follows the link word. After 16 records S0 is the 17th, whose +50 gets bit 8
                // set. The flag block clears that bit again when it runs.
                c.S0 = mem.ReadU32(c.S0 + 0u);
                if (c.V0 == 0u) break;
                c.V0 = c.S1 << 2;
            }
            c.V0 = c.S1 << 2;
            c.V0 = mem.ReadU16(c.S0 + 50u);
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            // Flag block, run only by the last two handlers. It places four corners at angles
            // 1536, 512, 2560 and 3584: x = 128 + ((rcos >> 8) * (+26)) >> 8 and y = 104 - ((rsin
            // >> 8) * (+26)) >> 8. When +26 is 0, all four land on (128, 104).
            c.T3 = mem.ReadU32(c.SP + 16u);
            if (c.T3 != 0u)
            {
                c.A0 = 1536u; 
                c.RA = 2149035288u; // 0x8017AD18
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult7 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult7;
                c.HI = (uint)(mult7 >> 32);
                // Each angle gets one rcos call and one rsin call. The x values go to +8, +20, +32
                // and +44, and the y values to +10, +22, +34 and +46 of the 17th record.
                c.A0 = 1536u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 128u;
                mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                c.RA = 2149035324u; // 0x8017AD3C
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult8 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult8;
                c.HI = (uint)(mult8 >> 32);
                c.A0 = 512u;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 104u;
                mem.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                c.RA = 2149035364u; // 0x8017AD64
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult9 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult9;
                c.HI = (uint)(mult9 >> 32);
                c.A0 = 512u;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 128u;
                mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                c.RA = 2149035400u; // 0x8017AD88
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult10 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult10;
                c.HI = (uint)(mult10 >> 32);
                c.A0 = 2560u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 104u;
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.RA = 2149035440u; // 0x8017ADB0
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult11 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult11;
                c.HI = (uint)(mult11 >> 32);
                c.A0 = 2560u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 128u;
                mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
                c.RA = 2149035476u; // 0x8017ADD4
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult12 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult12;
                c.HI = (uint)(mult12 >> 32);
                c.A0 = 3584u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 104u;
                mem.WriteU16(c.S0 + 34u, (ushort)(c.V0));
                c.RA = 2149035516u; // 0x8017ADFC
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult13 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult13;
                c.HI = (uint)(mult13 >> 32);
                c.A0 = 3584u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 128u;
                mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                c.RA = 2149035552u; // 0x8017AE20
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult14 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult14;
                c.HI = (uint)(mult14 >> 32);
                c.V1 = mem.ReadU16(c.S0 + 50u);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 104u;
                mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                // All twelve of the 17th record's bytes take the byte at object +28, which the
                // last two handlers count down.
                c.V0 = mem.ReadU8(c.S2 + 28u);
                c.V1 = c.V1 & 65527u; 
                mem.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                mem.WriteU8(c.S0 + 42u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 41u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 40u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 30u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 29u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 28u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 18u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 17u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 16u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
            }
        // Restores RA, FP and S7..S0 from SP+60 down to SP+24, then releases the 64-byte frame.
        LAB_epilogue:
            c.RA = mem.ReadU32(c.SP + 60u);
            c.FP = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
            return;
        }

        /// <summary>
        /// Repeats the setup handler's tail: sets the global word to 2, advances the step, and runs
        /// the same ring pass and flag block. It allocates no frame, yet it reads SP+16 and
        /// restores ten registers from SP+24..SP+60 before adding 64 to SP. S2 and the stack must
        /// therefore already hold the frame that EntityWeaponAttack_w0_044 lays out.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8017A7DC_w0_044(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V0 = 2u;
            c.At = 2148073472u; // 0x80090000
            mem.WriteU32(c.At + 29728u, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)(c.V0));
            // FP = 64 gives the same x spread as the ring pass in EntityWeaponAttack_w0_044.
            c.FP = 64u;
            c.S1 = 0u;
            c.S6 = mem.ReadU16(c.S2 + 6u);
            c.V0 = mem.ReadU16(c.S2 + 130u);
            c.V1 = mem.ReadU32(c.S2 + 100u);
            c.V0 = c.S6 + c.V0;
            c.S7 = c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u; // 0x80080000
            c.V1 = c.V1 + 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = c.S1 << 2;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.T3 = 2149056512u; // 0x80180000
                c.T3 = c.T3 - 23968u;
                c.S4 = c.V0 + c.T3;
                c.A0 = (uint)(short)mem.ReadU16(c.S4 + 0u);
                c.RA = 2149034840u; // 0x8017AB58
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 148u);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mult = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult;
                c.HI = (uint)(mult >> 32);
                c.V1 = c.LO;
                c.S3 = c.S1 + 1u;
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 255u;
                }
                c.A0 = c.S3;
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.S6 + c.V1;
                c.V1 = c.S7 + c.V1;
                mem.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 34u, (ushort)(c.V1));
                if ((int)c.S3 < 0)
                {
                    c.A0 = c.S1 + 16u;
                }
                c.V0 = (uint)((int)c.A0 >> 4);
                c.V0 = c.V0 << 4;
                c.V0 = c.S3 - c.V0;
                c.V0 = c.V0 << 2;
                c.T3 = 2149056512u; // 0x80180000
                c.T3 = c.T3 - 23968u;
                c.S5 = c.V0 + c.T3;
                c.A0 = (uint)(short)mem.ReadU16(c.S5 + 0u);
                c.RA = 2149034940u; // 0x8017ABBC
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 148u);
                c.V0 = (uint)((int)c.V0 >> 5);
                long mult2 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult2;
                c.HI = (uint)(mult2 >> 32);
                c.V1 = c.LO;
                c.V0 = c.FP << 16;
                if ((int)c.V1 < 0)
                {
                    c.V1 = c.V1 + 255u;
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                c.T3 = 192u; 
                c.A0 = c.T3 - c.V0;
                long mult3 = (long)(int)c.A0 * (long)(int)c.S1;
                c.LO = (uint)mult3;
                c.HI = (uint)(mult3 >> 32);
                c.V1 = (uint)((int)c.V1 >> 8);
                c.V0 = c.S6 + c.V1;
                c.V1 = c.S7 + c.V1;
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.V0 = c.LO;
                mem.WriteU16(c.S0 + 46u, (ushort)(c.V1));
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 15u;
                }
                long mult4 = (long)(int)c.A0 * (long)(int)c.S3;
                c.LO = (uint)mult4;
                c.HI = (uint)(mult4 >> 32);
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.FP + c.V0;
                mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 15u;
                }
                c.V0 = (uint)((int)c.V0 >> 4);
                c.V0 = c.FP + c.V0;
                mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                c.A0 = (uint)(short)mem.ReadU16(c.S4 + 0u);
                c.RA = 2149035080u; // 0x8017AC48
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mult5 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult5;
                c.HI = (uint)(mult5 >> 32);
                c.V0 = c.LO;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 255u;
                }
                c.V0 = c.V0 >> 8;
                mem.WriteU8(c.S0 + 30u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 29u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 28u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
                c.A0 = (uint)(short)mem.ReadU16(c.S5 + 0u);
                c.RA = 2149035152u; // 0x8017AC90
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 + 4096u;
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 144u);
                c.V0 = (uint)((int)c.V0 >> 6);
                long mult6 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult6;
                c.HI = (uint)(mult6 >> 32);
                c.V0 = c.LO;
                c.S1 = c.S3;
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 255u;
                }
                c.V0 = c.V0 >> 8;
                mem.WriteU8(c.S0 + 42u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 41u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 40u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 18u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 17u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 16u, (byte)(c.V0));
                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 138u);
                c.V1 = mem.ReadU32(c.S4 + 0u);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S4 + 0u, c.V0);
                c.V0 = (uint)((int)c.S1 < 16 ? 1 : 0);
                c.S0 = mem.ReadU32(c.S0 + 0u);
                if (c.V0 == 0u) break;
                c.V0 = c.S1 << 2;
            }
            c.V0 = c.S1 << 2;
            c.V0 = mem.ReadU16(c.S0 + 50u);
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            // The flag is read from the caller's frame. Whether the corner block runs depends on
            // what was stored there before entry.
            c.T3 = mem.ReadU32(c.SP + 16u);
            if (c.T3 != 0u)
            {
                c.A0 = 1536u; 
                c.RA = 2149035288u; // 0x8017AD18
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult7 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult7;
                c.HI = (uint)(mult7 >> 32);
                c.A0 = 1536u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 128u;
                mem.WriteU16(c.S0 + 8u, (ushort)(c.V0));
                c.RA = 2149035324u; // 0x8017AD3C
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult8 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult8;
                c.HI = (uint)(mult8 >> 32);
                c.A0 = 512u;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 104u;
                mem.WriteU16(c.S0 + 10u, (ushort)(c.V0));
                c.RA = 2149035364u; // 0x8017AD64
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult9 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult9;
                c.HI = (uint)(mult9 >> 32);
                c.A0 = 512u;
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 128u;
                mem.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                c.RA = 2149035400u; // 0x8017AD88
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult10 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult10;
                c.HI = (uint)(mult10 >> 32);
                c.A0 = 2560u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 104u;
                mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                c.RA = 2149035440u; // 0x8017ADB0
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult11 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult11;
                c.HI = (uint)(mult11 >> 32);
                c.A0 = 2560u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 128u;
                mem.WriteU16(c.S0 + 32u, (ushort)(c.V0));
                c.RA = 2149035476u; // 0x8017ADD4
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult12 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult12;
                c.HI = (uint)(mult12 >> 32);
                c.A0 = 3584u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 104u;
                mem.WriteU16(c.S0 + 34u, (ushort)(c.V0));
                c.RA = 2149035516u; // 0x8017ADFC
                SoTN_main.rcos(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult13 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult13;
                c.HI = (uint)(mult13 >> 32);
                c.A0 = 3584u; 
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 128u;
                mem.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                c.RA = 2149035552u; // 0x8017AE20
                SoTN_main.rsin(c, m);
                c.V1 = (uint)(short)mem.ReadU16(c.S2 + 26u);
                c.V0 = (uint)((int)c.V0 >> 8);
                long mult14 = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)mult14;
                c.HI = (uint)(mult14 >> 32);
                c.V1 = mem.ReadU16(c.S0 + 50u);
                c.V0 = c.LO;
                c.V0 = (uint)((int)c.V0 >> 8);
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 + 104u;
                mem.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                c.V0 = mem.ReadU8(c.S2 + 28u);
                c.V1 = c.V1 & 65527u; 
                mem.WriteU16(c.S0 + 50u, (ushort)(c.V1));
                mem.WriteU8(c.S0 + 42u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 41u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 40u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 30u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 29u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 28u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 18u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 17u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 16u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 6u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 5u, (byte)(c.V0));
                mem.WriteU8(c.S0 + 4u, (byte)(c.V0));
            }
            c.RA = mem.ReadU32(c.SP + 60u);
            c.FP = mem.ReadU32(c.SP + 56u);
            c.S7 = mem.ReadU32(c.SP + 52u);
            c.S6 = mem.ReadU32(c.SP + 48u);
            c.S5 = mem.ReadU32(c.SP + 44u);
            c.S4 = mem.ReadU32(c.SP + 40u);
            c.S3 = mem.ReadU32(c.SP + 36u);
            c.S2 = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 64u;
            return;
        }

        /// <summary>
        /// Has an empty body: returns without changing registers or memory. The other empty-bodied
        /// methods below behave the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170004_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170008_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_8017000C_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170010_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170014_w0_044(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Sets V0 to 44 as its result and changes nothing else, not even SP or RA.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetWeaponId_w0_044(CpuContext c, IMemory m)
        {
            c.V0 = 44u;
        }

        /// <summary>
        /// Has no body, so calling it leaves the object and all registers unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityWeaponShieldSpell_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170024_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_ptr_80170028_w0_044(CpuContext c, IMemory m)
        {
        }

        /// <summary>
        /// Has an empty body, like the four entries that follow; each returns at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused2C_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused30_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused34_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused38_w0_044(CpuContext c, IMemory m)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void WeaponUnused3C_w0_044(CpuContext c, IMemory m)
        {
        }
    }
}
