namespace Recompiled;

public static partial class SoTN_dai {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CutsceneRun_dai_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory vm = (ZalriVel.Runtime.Memory.PSMemory)(m);
// Saves RA and S0–S2 in a 32-byte frame because the dispatched calls below can overwrite them;
// they are restored at the end.
c.SP = c.SP - 32u;
c.A0 = 2149449728u;
c.A0 = c.A0 - 19634u;
vm.WriteU32(c.SP + 28u, c.RA);
vm.WriteU32(c.SP + 24u, c.S2);
vm.WriteU32(c.SP + 20u, c.S1);
vm.WriteU32(c.SP + 16u, c.S0);
// Advances the cutscene clock by one tick per call. The script pointer is stored as a word just
// after it.
c.V0 = vm.ReadU16(c.A0);
c.V0 = c.V0 + 1u;
vm.WriteU16(c.A0, (ushort)c.V0);
c.V1 = vm.ReadU16(c.A0);
c.V0 = 65534u;
// The clock stops at 65535. From then on no script commands run, and the halfword two bytes below
// the clock is cleared instead.
c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
if (c.V0 == 0u) {
    c.S1 = c.A0 + 2u;
    c.S2 = 1u;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A1 = vm.ReadU32(c.S1);
        c.V1 = vm.ReadU16(c.S1 - 2u);
        c.V0 = c.A1 + 1u;
        vm.WriteU32(c.S1, c.V0);
        c.A0 = vm.ReadU8(c.A1);
        c.A2 = c.A1 + 2u;
        vm.WriteU32(c.S1, c.A2);
        c.V0 = vm.ReadU8(c.A1 + 1u);
        c.A0 = c.A0 << 8;
        // Each command starts with a big-endian 16-bit due time. For example, bytes 0x01 0x2C mean
        // tick 300.
        c.V0 = c.V0 | c.A0;
        c.V1 = (uint)((c.V1 < c.V0) ? 1 : 0);
        if (c.V1 != 0u) {
            c.V0 = c.A1 + 3u;
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The command is not due yet, so the pointer is put back at its start and it is read
            // again on the next call.
            vm.WriteU32(c.S1, c.A1);
            break;
        }
        c.V0 = c.A1 + 3u;
        vm.WriteU32(c.S1, c.V0);
        c.V1 = vm.ReadU8(c.A1 + 2u);
        // Command byte 1 takes the actor slot at byte +3 and passes that actor to the dispatched
        // routine.
        if (c.V1 == c.S2) {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
        }
        else {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0u) {
                if (c.V1 == 0u) {
                    c.V0 = c.A1 + 4u;
                    vm.WriteU32(c.S1, c.V0);
                    c.V1 = vm.ReadU8(c.A1 + 3u);
                    // The slot address is slot * 188 (3, 48, 47, 188), added to the actor array
                    // base. Slot 2 lands at offset 376.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 25304u;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.RA = 2149336376u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (ulong)(2149356448u));
                    c.V1 = vm.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    vm.WriteU32(c.S1, c.V0);
                    c.V0 = vm.ReadU8(c.V1);
                    // The byte stored at +38 selects a word from the table at 0x80180000 + 2068,
                    // which is copied to +40.
                    vm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = vm.ReadU16(c.S0 + 38u);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = vm.ReadU32(c.At + 2068u);
                    vm.WriteU32(c.S0 + 40u, c.V0);
                    c.V1 = vm.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    vm.WriteU32(c.S1, c.V0);
                    c.V0 = vm.ReadU8(c.V1);
                    c.V0 = c.V0 << 4;
                    // The position is (first byte << 4) | second byte. For example, 0x12 then 0x05
                    // gives 0x125. This is done for both +2 and +6.
                    vm.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = vm.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    vm.WriteU32(c.S1, c.V0);
                    c.V0 = vm.ReadU8(c.V1);
                    c.V1 = vm.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 | c.V1;
                    vm.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = vm.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    vm.WriteU32(c.S1, c.V0);
                    c.V0 = vm.ReadU8(c.V1);
                    c.V0 = c.V0 << 4;
                    vm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V1 = vm.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    vm.WriteU32(c.S1, c.V0);
                    c.V0 = vm.ReadU8(c.V1);
                    c.V1 = vm.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 | c.V1;
                    vm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = vm.ReadU16(c.S0 + 2u);
                    c.V1 = 2147942400u;
                    c.V1 = vm.ReadU16(c.V1 + 12430u);
                    // Stored positions are relative to the halfwords at base+12430 and base+12434.
                    c.V0 = c.V0 - c.V1;
                    vm.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V0 = vm.ReadU16(c.S0 + 6u);
                    c.V1 = 2147942400u;
                    c.V1 = vm.ReadU16(c.V1 + 12434u);
                    c.V0 = c.V0 - c.V1;
                    vm.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    continue;
                }
                c.V0 = c.A1 + 4u;
                continue;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                c.V0 = 2149449728u;
                // This reads back the script pointer, so the byte read is the flag index at +3.
                // Only the low five bits of the index count.
                c.V0 = vm.ReadU32(c.V0 - 19632u);
                c.V1 = 2149449728u;
                c.V1 = vm.ReadU32(c.V1 - 19524u);
                c.V0 = vm.ReadU8(c.V0);
                c.V0 = c.V1 >> ((int)c.V0 & 31);
                c.V0 = c.V0 & 1u;
                // A wait-for-flag command ends this call until the flag bit is set.
                if (c.V0 == 0u) {
                    c.V0 = c.A1 + 4u;
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    vm.WriteU32(c.S1, c.A2);
                    break;
                }
                c.V0 = c.A1 + 4u;
                vm.WriteU32(c.S1, c.V0);
                c.V0 = vm.ReadU8(c.A1 + 3u);
                c.V0 = c.S2 << ((int)c.V0 & 31);
                // A flag that was waited on is cleared, so each set satisfies only one wait.
                c.V0 = ~(0u | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 2149449728u;
                vm.WriteU32(c.At - 19524u, c.V0);
                continue;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                c.V0 = c.A1 + 4u;
                vm.WriteU32(c.S1, c.V0);
                c.V0 = vm.ReadU8(c.A1 + 3u);
                c.V1 = 2149449728u;
                c.V1 = vm.ReadU32(c.V1 - 19524u);
                c.V0 = c.S2 << ((int)c.V0 & 31);
                c.V0 = c.V0 | c.V1;
                c.At = 2149449728u;
                vm.WriteU32(c.At - 19524u, c.V0);
                continue;
            }
            c.V0 = c.A1 + 4u;
            continue;
        }
        c.V0 = c.A1 + 4u;
        vm.WriteU32(c.S1, c.V0);
        c.V0 = vm.ReadU8(c.A1 + 3u);
        c.A0 = c.V0 << 1;
        c.A0 = c.A0 + c.V0;
        c.A0 = c.A0 << 4;
        c.A0 = c.A0 - c.V0;
        c.A0 = c.A0 << 2;
        c.V0 = 2147942400u;
        c.V0 = c.V0 + 25304u;
        c.A0 = c.A0 + c.V0;
        c.RA = 2149336676u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, (ulong)(2149356448u));
    }
}
else {
    c.S1 = c.A0 + 2u;
    c.At = 2149449728u;
    vm.WriteU16(c.At - 19636u, (ushort)0);
}
c.RA = vm.ReadU32(c.SP + 28u);
c.S2 = vm.ReadU32(c.SP + 24u);
c.S1 = vm.ReadU32(c.SP + 20u);
c.S0 = vm.ReadU32(c.SP + 16u);
c.SP = c.SP + 32u;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_dai(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // When the pre-hook returns false, it replaces this routine for the call.
        if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.ScaleCutsceneAvatar_dai, c, m)) { return; }
        ScaleCutsceneAvatar_dai_Impl(c, m);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void ScaleCutsceneAvatar_dai_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        ZalriVel.Runtime.Memory.PSMemory vm = (ZalriVel.Runtime.Memory.PSMemory)(m);
c.V0 = 2149449728u;
c.V0 = (uint)(short)vm.ReadU16(c.V0 - 19682u);
c.A3 = c.V0 + 1u;
c.V0 = (uint)(((int)c.A3 < 5) ? 1 : 0);
if (c.V0 == 0u) {
    // Reduces the next avatar index to 0..4 by repeated subtraction. A stored 5 becomes 1.
    c.A3 = c.A3 - 5u;
    while (true) {
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)(((int)c.A3 < 5) ? 1 : 0);
        if (c.V0 != 0u) {
            break;
        }
        c.A3 = c.A3 - 5u;
    }
    c.A3 = c.A3 - 5u;
    c.A3 = c.A3 + 5u;
}
c.V0 = 2147942400u;
c.V0 = vm.ReadU32(c.V0 - 15432u);
c.V0 = vm.ReadU16(c.V0 + 46u);
// While the halfword at +46 is nonzero, the selected avatar is left unchanged.
if (c.V0 != 0u) {
    c.V1 = 0u;
}
else {
    c.V1 = 0u;
    c.V0 = c.A3 << 2;
    c.At = 2149449728u;
    c.At = c.At + c.V0;
    c.A1 = vm.ReadU32(c.At - 19672u);
    c.V0 = vm.ReadU8(c.A1 + 25u);
    c.V0 = c.V0 - c.A0;
    vm.WriteU8(c.A1 + 25u, (byte)c.V0);
    c.V0 = vm.ReadU8(c.A1 + 13u);
    c.V1 = vm.ReadU8(c.A1 + 25u);
    c.V0 = c.A0 + c.V0;
    // Only when +25 reaches exactly 0 is +46 bumped and +50 set to 8, which stops later calls from
    // shrinking this avatar.
    if (c.V1 != 0u) {
        vm.WriteU8(c.A1 + 13u, (byte)c.V0);
    }
    else {
        vm.WriteU8(c.A1 + 13u, (byte)c.V0);
        c.V0 = 2147942400u;
        c.V0 = vm.ReadU32(c.V0 - 15432u);
        c.V1 = vm.ReadU16(c.V0 + 46u);
        c.V1 = c.V1 + 1u;
        vm.WriteU16(c.V0 + 46u, (ushort)c.V1);
        c.V0 = 8u;
        vm.WriteU16(c.A1 + 50u, (ushort)c.V0);
    }
    c.V1 = 0u;
}
// The other four avatars use only the low byte of A0. For example, with A0 = 4 the halfword at +10
// drops by 4.
c.A0 = c.A0 & 255u;
c.A2 = 2149449728u;
c.A2 = c.A2 - 19672u;
while (true) {
    ZalriVel.Runtime.Interrupts.Poll(c, m);
    if (c.V1 != c.A3) {
        c.A1 = vm.ReadU32(c.A2);
        c.V0 = vm.ReadU16(c.A1 + 10u);
        c.V0 = c.V0 - c.A0;
        vm.WriteU16(c.A1 + 10u, (ushort)c.V0);
    }
    c.V1 = c.V1 + 1u;
    c.V0 = (uint)(((int)c.V1 < 5) ? 1 : 0);
    if (c.V0 == 0u) {
        break;
    }
    c.A2 = c.A2 + 4u;
}
c.A2 = c.A2 + 4u;
c.V1 = 2149449728u;
c.V1 = c.V1 - 19680u;
c.V0 = vm.ReadU16(c.V1);
c.V0 = c.V0 + 1u;
vm.WriteU16(c.V1, (ushort)c.V0);
    }

#if false // Left out of the build (see README): needs DAI_EntityCutsceneDialogue_Impl, which nothing defines
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DAI_EntityCutsceneDialogue(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.ScriptFunctions_dai.DAI_EntityCutsceneDialogue, c, m)) { return; }
        DAI_EntityCutsceneDialogue_Impl(c, m);
    }
#endif
}
