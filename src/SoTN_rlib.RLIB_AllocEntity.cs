using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
namespace Recompiled{
public static partial class SoTN_rlib{
  /// <summary>
  /// Scans 188-byte slots from A0 up to, but not including, A1, comparing unsigned. It returns the
  /// first slot whose halfword at offset 0x26 is zero, or 0 when none is free or A0 is not below
  /// A1.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_AllocEntity(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    bool found=false;
    c.SP=c.SP-24u;
    memory.WriteU32(c.SP+16u,c.S0);// [00000] $s0, 0x010($sp)
    c.S0=c.A0;// [00001] $s0, $a0
    c.V0=(c.S0<c.A1)?1u:0u;// [00002] $v0, $s0, $a1
    if(c.V0==0){
      memory.WriteU32(c.SP+20u,c.RA);
    }else{
      memory.WriteU32(c.SP+20u,c.RA);
      // [00004] sw $ra, 0x014($sp)
      do{
        Interrupts.Poll(c,m);
        c.V0=memory.ReadU16(c.S0+38u);// [00006] $v0, 0x026($s0)
        if(c.V0==0){
          // The free slot goes through DestroyEntity_rlib before it is returned.
          c.A0=c.S0;
          // [00012] addu $a0, $s0, $zero
          c.RA=2149214232u;
          // [00013] lui $ra, 0x8020
          DestroyEntity_rlib(c,m);
          // S0 is callee-saved, so it still holds the slot address after the call.
          c.V0=c.S0;
          // [00015] addu $v0, $s0, $zero
          found=true;
          break;
        }
        c.S0=c.S0+188u;
        // [00008] addiu $s0, $s0, 0x0BC
        c.V0=(c.S0<c.A1)?1u:0u;// [00009] $v0, $s0, $a1
      }while(c.V0!=0);
    }
    if(!found){
      c.V0=0;
      // [00016] addu $v0, $zero, $zero
    }
    c.RA=memory.ReadU32(c.SP+20u);// [00017] $ra, 0x014($sp)
    c.S0=memory.ReadU32(c.SP+16u);// [00018] $s0, 0x010($sp)
    c.SP=c.SP+24u;
    // [00019] addiu $sp, $sp, 0x18
  }

  /// <summary>
  /// Multiplies entry A0&amp;255 of a signed halfword table by A1 taken as signed 16-bit. V0 gets
  /// the low 32 bits. Example: entry -100 with A1 0x00010003 gives 3 times -100, which is -300.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801A6848_rlib(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.A0=c.A0&255u;// [00000] $a0, $a0, 255
    c.A0=c.A0<<1;// [00001] $a0, $a0, 1
    c.At=2149056512u;
    // [00002] lui $at, 0x8020
    c.At=c.At+c.A0;
    // [00003] addu $at, $at, $a0
    c.V0=(uint)(short)memory.ReadU16(c.At+4152u);// [00004] $v0, 0x1038($at)
    c.A1=c.A1<<16;// [00005] $a1, $a1, 16
    c.A1=(uint)((int)c.A1>>16);// [00006] $a1, $a1, 16
    long mulResult=(long)(int)c.V0*(long)(int)c.A1;c.LO=(uint)mulResult;c.HI=(uint)(mulResult>>32);// [00007] mult $v0, $a1
    c.V0=c.LO;// [00008] mflo $v0
  }

  /// <summary>
  /// Returns entry A0&amp;255 of the same table, sign-extended to 32 bits.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801A6874(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.A0=c.A0&255u;// [00000] $a0, $a0, 255
    c.A0=c.A0<<1;// [00001] $a0, $a0, 1
    c.At=2149056512u;
    // [00002] lui $at, 0x8020
    c.At=c.At+c.A0;
    // [00003] addu $at, $at, $a0
    c.V0=(uint)(short)memory.ReadU16(c.At+4152u);
    // [00004] lh $v0, 0x1038($at)
  }

  /// <summary>
  /// Calls the dispatched routine twice with the same signed 16-bit A1, first with index A0&amp;255
  /// and then with (A0-64)&amp;255. The results go to offsets 8 and 12 of the current object.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801A6890_rlib(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.SP=c.SP-32u;// [00000] $sp, $sp, 32
    memory.WriteU32(c.SP+16u,c.S0);// [00001] $s0, 0x010($sp)
    c.S0=c.A0;// [00002] $s0, $a0
    c.A0=c.S0&255u;// [00003] $a0, $s0, 255
    memory.WriteU32(c.SP+20u,c.S1);// [00004] $s1, 0x014($sp)
    c.S1=c.A1<<16;// [00005] $s1, $a1, 16
    c.S1=(uint)((int)c.S1>>16);// [00006] $s1, $s1, 16
    memory.WriteU32(c.SP+24u,c.RA);
    // [00007] sw $ra, 0x018($sp)
    c.A1=c.S1;
    // [00008] addu $a1, $s1, $zero
    c.RA=2149214392u;
    // [00009] lui $ra, 0x8020
    Dispatcher.Call(c,m,2149214280u);
    // The subtraction wraps through the mask: A0 = 16 gives a second index of 208.
    c.S0=c.S0-64u;
    // [00011] addiu $s0, $s0, -0x40
    c.A0=c.S0&255u;
    // [00012] andi $a0, $s0, 255
    c.V1=2147942400u;
    // [00013] lui $v1, 0x8005
    c.V1=memory.ReadU32(c.V1-15432u);// [00014] $v1, -0x3C48($v1)
    // A1 is caller-saved, so it is refilled from S1 for the second call.
    c.A1=c.S1;
    // [00015] addu $a1, $s1, $zero
    memory.WriteU32(c.V1+8u,c.V0);
    // [00016] sw $v0, 0x008($v1)
    c.RA=2149214420u;
    // [00017] lui $ra, 0x8020
    Dispatcher.Call(c,m,2149214280u);
    // The object pointer is read again because V1 does not survive the call.
    c.V1=2147942400u;
    // [00019] lui $v1, 0x8005
    c.V1=memory.ReadU32(c.V1-15432u);// [00020] $v1, -0x3C48($v1)
    memory.WriteU32(c.V1+12u,c.V0);
    // [00021] sw $v0, 0x00C($v1)
    c.RA=memory.ReadU32(c.SP+24u);// [00022] $ra, 0x018($sp)
    c.S1=memory.ReadU32(c.SP+20u);// [00023] $s1, 0x014($sp)
    c.S0=memory.ReadU32(c.SP+16u);// [00024] $s0, 0x010($sp)
    c.SP=c.SP+32u;
    // [00025] addiu $sp, $sp, 0x20
  }

  /// <summary>
  /// Rescales ratan2's result to a 256-step angle. The caller's A1 becomes ratan2's first argument
  /// and A0 its second, both truncated to signed 16 bits.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_Ratan2Shifted(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.SP=c.SP-24u;// [00000] $sp, $sp, 24
    memory.WriteU32(c.SP+16u,c.RA);// [00001] $ra, 0x010($sp)
    c.A1=c.A1<<16;// [00002] $a1, $a1, 16
    c.V0=c.A0<<16;// [00003] $v0, $a0, 16
    c.A0=(uint)((int)c.A1>>16);// [00004] $a0, $a1, 16
    c.A1=(uint)((int)c.V0>>16);// [00005] $a1, $v0, 16
    c.RA=2149214488u;// [00006] $ra, 0x0001A8D8
    SoTN_main.ratan2(c,m);
    // The arithmetic shift keeps negative results negative before the offset is added. Example:
    // -1024 becomes -64, plus 64 gives 0; 1024 becomes 64, plus 64 gives 128. The mask wraps
    // anything outside 0..255.
    c.V0=(uint)((int)c.V0>>4);// [00008] $v0, $v0, 4
    c.V0=c.V0+64u;// [00009] $v0, $v0, 64
    c.V0=c.V0&255u;// [00010] $v0, $v0, 255
    c.RA=memory.ReadU32(c.SP+16u);// [00011] $ra, 0x010($sp)
    c.SP=c.SP+24u;// [00012] $sp, $sp, 24
  }

  /// <summary>
  /// Angle from object A0 to object A1 using their halfwords at offsets 2 and 6. The differences
  /// are taken before truncation to signed 16 bits, so they wrap like 16-bit arithmetic: 16 minus
  /// 65520 gives 32.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_GetAngleBetweenEntitiesShifted(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.SP=c.SP-24u;// [00000] $sp, $sp, 24
    memory.WriteU32(c.SP+16u,c.RA);// [00001] $ra, 0x010($sp)
    c.V0=memory.ReadU16(c.A1+2u);// [00002] $v0, 0x002($a1)
    c.A2=memory.ReadU16(c.A0+2u);// [00003] $a2, 0x002($a0)
    c.A1=memory.ReadU16(c.A1+6u);// [00004] $a1, 0x006($a1)
    c.V1=memory.ReadU16(c.A0+6u);// [00005] $v1, 0x006($a0)
    c.V0=c.V0-c.A2;// [00006] $v0, $v0, $a2
    c.A1=c.A1-c.V1;// [00007] $a1, $a1, $v1
    c.V0=c.V0<<16;// [00008] $v0, $v0, 16
    c.A1=c.A1<<16;// [00009] $a1, $a1, 16
    // The x difference goes in A0 and the y difference in A1, and RLIB_Ratan2Shifted swaps them.
    c.A0=(uint)((int)c.V0>>16);// [00010] $a0, $v0, 16
    c.A1=(uint)((int)c.A1>>16);// [00011] $a1, $a1, 16
    c.RA=2149214568u;// [00012] $ra, 0x0001A928
    RLIB_Ratan2Shifted(c,m);
    c.V0=c.V0&255u;// [00014] $v0, $v0, 255
    c.RA=memory.ReadU32(c.SP+16u);// [00015] $ra, 0x010($sp)
    c.SP=c.SP+24u;// [00016] $sp, $sp, 24
  }

  /// <summary>
  /// Angle from the current object to the point (A0, A1), with the same 16-bit wrapping of the
  /// differences.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_GetAnglePointToEntityShifted(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.V0=2147942400u;// [00000] $v0, 0x80049F78
    c.V0=memory.ReadU32(c.V0-15432u);// [00001] $v0, -0x3C48($v0)
    c.SP=c.SP-24u;// [00002] $sp, $sp, 24
    memory.WriteU32(c.SP+16u,c.RA);// [00003] $ra, 0x010($sp)
    c.V1=memory.ReadU16(c.V0+2u);// [00004] $v1, 0x002($v0)
    c.V0=memory.ReadU16(c.V0+6u);// [00005] $v0, 0x006($v0)
    c.A0=c.A0-c.V1;// [00006] $a0, $a0, $v1
    c.A1=c.A1-c.V0;// [00007] $a1, $a1, $v0
    c.A0=c.A0<<16;// [00008] $a0, $a0, 16
    c.A1=c.A1<<16;// [00009] $a1, $a1, 16
    c.A0=(uint)((int)c.A0>>16);// [0000A] $a0, $a0, 16
    c.A1=(uint)((int)c.A1>>16);// [0000B] $a1, $a1, 16
    c.RA=2149214640u;// [0000C] $ra, 0x0001A970
    RLIB_Ratan2Shifted(c,m);
    c.V0=c.V0&255u;// [0000E] $v0, $v0, 255
    c.RA=memory.ReadU32(c.SP+16u);// [0000F] $ra, 0x010($sp)
    c.SP=c.SP+24u;// [00010] $sp, $sp, 24
  }

  /// <summary>
  /// Moves byte value A1 toward byte target A2 by at most A0 on a wrapping 256-step scale. When A0
  /// is at least the distance, the target itself is returned, so it never overshoots.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_AdjustValueWithinThreshold(CpuContext c,IMemory m) {
    c.A3=c.A1;// [00000] $a3, $a1
    c.T0=c.A2;// [00001] $t0, $a2
    c.A2=c.A2-c.A1;// [00002] $a2, $a2, $a1
    // Shifting left by 24 puts bit 7 of the difference in the sign bit, so the direction follows
    // the difference as a signed byte and takes the short way round.
    c.V0=c.A2<<24;// [00003] $v0, $a2, 24
    if((int)c.V0<0){
      c.A1=c.A2;// [00005] $a1, $a2
      c.V0=0u-c.A2;// [00006] $v0, $zero, $a2
    }else{
      c.A1=c.A2;// [00008] $a1, $a2
      c.V0=c.A1;// [00009] $v0, $a1
    }
    // Example: step 10, current 250, target 5 give a difference byte of 11, which is positive, so
    // 250 + 10 = 260 masked to 8 bits gives 4.
    c.V1=c.V0&255u;// [0000A] $v1, $v0, 255
    c.V0=c.A0&255u;// [0000B] $v0, $a0, 255
    // Step and distance are compared as unsigned bytes.
    c.V0=(c.V0<c.V1)?1u:0u;// [0000C] $v0, $v0, $v1
    if(c.V0==0){
      c.V0=c.A1<<24;// [0000E] $v0, $a1, 24
    }else{
      c.V0=c.A1<<24;// [00010] $v0, $a1, 24
      if((int)c.V0<0){
        c.V0=c.A3+c.A0;
        // [00014] addu $v0, $a3, $a0
        c.V0=c.A3-c.A0;
        // [00015] subu $v0, $v0, $a0
      }else{
        c.V0=c.A3+c.A0;
        // [00012] addu $v0, $a3, $a0
      }
      c.V0=c.V0&255u;// [00016] $v0, $v0, 255
      return;
    }
    c.V0=c.T0&255u;
    // [00018] andi $v0, $t0, 255
  }

  /// <summary>
  /// Writes rcos(A0) and rsin(A0), each times A1 taken as signed 16-bit and divided by 16, to the
  /// current object's words at offsets 8 and 12.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_UnkEntityFunc0(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.SP=c.SP-32u;// [00000] $sp, $sp, 32
    memory.WriteU32(c.SP+16u,c.S0);// [00001] $s0, 0x010($sp)
    c.S0=c.A1;// [00002] $s0, $a1
    memory.WriteU32(c.SP+20u,c.S1);// [00003] $s1, 0x014($sp)
    c.S1=c.A0&65535u;// [00004] $s1, $a0, 65535
    memory.WriteU32(c.SP+24u,c.RA);// [00005] $ra, 0x018($sp)
    c.A0=c.S1;// [00006] $a0, $s1
    c.RA=2149214780u;// [00007] $ra, 0x0001AA3C
    SoTN_main.rcos(c,m);
    // S0 and S1 are callee-saved, so the magnitude and angle survive both calls.
    c.S0=c.S0<<16;// [00009] $s0, $s0, 16
    c.S0=(uint)((int)c.S0>>16);// [0000A] $s0, $s0, 16
    long mulResult_1=(long)(int)c.V0*(long)(int)c.S0;c.LO=(uint)mulResult_1;c.HI=(uint)(mulResult_1>>32);// [0000B] mult $v0, $s0
    c.V1=2147942400u;// [0000C] $v1, 0x80049F78
    c.V1=memory.ReadU32(c.V1-15432u);// [0000D] $v1, -0x3C48($v1)
    c.V0=c.LO;// [0000E] mflo $v0
    // Adding 15 to a negative product before the arithmetic shift rounds toward zero. For example,
    // -17 gives -1, where a plain shift would give -2.
    if((int)c.V0>=0){
      c.A0=c.S1;
      // [00010] addu $a0, $s1, $zero
    }else{
      c.A0=c.S1;
      // [00012] addu $a0, $s1, $zero
      c.V0=c.V0+15u;
      // [00013] addiu $v0, $v0, 0xF
    }
    c.V0=(uint)((int)c.V0>>4);
    // [00014] sra $v0, $v0, 4
    memory.WriteU32(c.V1+8u,c.V0);
    // [00015] sw $v0, 0x008($v1)
    c.RA=2149214828u;
    // [00016] lui $ra, 0x8020
    SoTN_main.rsin(c,m);
    c.V1=2147942400u;
    // [00018] lui $v1, 0x8005
    long mulResult_2=(long)(int)c.V0*(long)(int)c.S0;c.LO=(uint)mulResult_2;c.HI=(uint)(mulResult_2>>32);// [00019] mult $v0, $s0
    c.V1=memory.ReadU32(c.V1-15432u);
    // [0001A] lw $v1, -0x3C48($v1)
    c.V0=c.LO;// [0001B] mflo $v0
    if((int)c.V0<0){
      c.V0=c.V0+15u;
      // [0001E] addiu $v0, $v0, 0xF
    }
    c.V0=(uint)((int)c.V0>>4);
    // [0001F] sra $v0, $v0, 4
    memory.WriteU32(c.V1+12u,c.V0);
    // [00020] sw $v0, 0x00C($v1)
    c.RA=memory.ReadU32(c.SP+24u);// [00021] $ra, 0x018($sp)
    c.S1=memory.ReadU32(c.SP+20u);// [00022] $s1, 0x014($sp)
    c.S0=memory.ReadU32(c.SP+16u);// [00023] $s0, 0x010($sp)
    c.SP=c.SP+32u;// [00024] $sp, $sp, 32
  }

  /// <summary>
  /// Same argument swap and truncation as RLIB_Ratan2Shifted, but ratan2's result is only masked to
  /// 16 bits, with no rescaling.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_Ratan2(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.SP=c.SP-24u;// [00000] $sp, $sp, 24
    memory.WriteU32(c.SP+16u,c.RA);// [00001] $ra, 0x010($sp)
    c.A1=c.A1<<16;// [00002] $a1, $a1, 16
    c.V0=c.A0<<16;// [00003] $v0, $a0, 16
    c.A0=(uint)((int)c.A1>>16);// [00004] $a0, $a1, 16
    c.A1=(uint)((int)c.V0>>16);// [00005] $a1, $v0, 16
    c.RA=2149214916u;// [00006] $ra, 0x0001AAC4
    SoTN_main.ratan2(c,m);
    c.V0=c.V0&65535u;// [00008] $v0, $v0, 65535
    c.RA=memory.ReadU32(c.SP+16u);// [00009] $ra, 0x010($sp)
    c.SP=c.SP+24u;// [0000A] $sp, $sp, 24
  }

  /// <summary>
  /// Coordinates are read sign-extended and subtracted in 32 bits without truncation. The y
  /// difference goes first, in the order RLIB_Ratan2Shifted produces after its swap.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_GetAngleBetweenEntities(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.SP=c.SP-24u;// [00000] $sp, $sp, 24
    memory.WriteU32(c.SP+16u,c.RA);// [00001] $ra, 0x010($sp)
    c.A2=(uint)(short)memory.ReadU16(c.A1+2u);
    // [00002] lh $a2, 0x002($a1)
    c.V1=(uint)(short)memory.ReadU16(c.A1+6u);
    // [00003] lh $v1, 0x006($a1)
    c.V0=(uint)(short)memory.ReadU16(c.A0+6u);
    // [00004] lh $v0, 0x006($a0)
    c.A1=(uint)(short)memory.ReadU16(c.A0+2u);
    // [00005] lh $a1, 0x002($a0)
    c.A0=c.V1-c.V0;// [00006] $a0, $v1, $v0
    c.A1=c.A2-c.A1;// [00007] $a1, $a2, $a1
    c.RA=2149214972u;// [00008] $ra, 0x0001AAFC
    SoTN_main.ratan2(c,m);
    c.V0=c.V0&65535u;// [0000A] $v0, $v0, 65535
    c.RA=memory.ReadU32(c.SP+16u);// [0000B] $ra, 0x010($sp)
    c.SP=c.SP+24u;// [0000C] $sp, $sp, 24
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_GetAnglePointToEntity(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.V0=2147942400u;// [00000] $v0, 0x80049F78
    c.V0=memory.ReadU32(c.V0-15432u);// [00001] $v0, -0x3C48($v0)
    c.SP=c.SP-24u;// [00002] $sp, $sp, 24
    memory.WriteU32(c.SP+16u,c.RA);// [00003] $ra, 0x010($sp)
    c.V1=memory.ReadU16(c.V0+2u);// [00004] $v1, 0x002($v0)
    c.A2=memory.ReadU16(c.V0+6u);// [00005] $a2, 0x006($v0)
    c.V0=c.A0-c.V1;// [00006] $v0, $a0, $v1
    // The y difference goes in A0 and the x difference in A1 directly, so no swap follows.
    c.A0=c.A1-c.A2;// [00007] $a0, $a1, $a2
    c.A0=c.A0<<16;// [00008] $a0, $a0, 16
    c.V0=c.V0<<16;// [00009] $v0, $v0, 16
    c.A0=(uint)((int)c.A0>>16);// [0000A] $a0, $a0, 16
    c.A1=(uint)((int)c.V0>>16);// [0000B] $a1, $v0, 16
    c.RA=2149215044u;// [0000C] $ra, 0x0001AB04
    SoTN_main.ratan2(c,m);
    c.V0=c.V0&65535u;// [0000E] $v0, $v0, 65535
    c.RA=memory.ReadU32(c.SP+16u);// [0000F] $ra, 0x010($sp)
    c.SP=c.SP+24u;// [00010] $sp, $sp, 24
  }

  /// <summary>
  /// Moves A1 toward A2 by at most A0, treating bit 11 (2048) of the difference as its sign, so it
  /// turns the shorter way round a 4096-step circle. When A0 is not below the distance, A2 masked
  /// to 16 bits is returned.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_GetNormalizedAngle(CpuContext c,IMemory m) {
    c.A3=c.A1;// [00000] $a3, $a1
    c.T0=c.A2;// [00001] $t0, $a2
    c.A2=c.A2-c.A1;// [00002] $a2, $a2, $a1
    c.V0=c.A2&2048u;// [00003] $v0, $a2, 2048
    if(c.V0==0){
      c.A1=c.A2;// [00005] $a1, $a2
      c.V0=c.A1;// [00006] $v0, $a1
    }else{
      c.A1=c.A2;// [00008] $a1, $a2
      // With bit 11 set, the distance is (2048 - d) & 2047. Example: current 100, target 4000,
      // step 16 gives d 3900 and distance 196, so the result is 84, heading down past zero. A
      // difference of exactly 2048 gives distance 0, so the target is returned at once.
      c.V0=2048u;// [00009] $v0, 2048
      c.V0=c.V0-c.A2;// [0000A] $v0, $v0, $a2
      c.V0=c.V0&2047u;// [0000B] $v0, $v0, 2047
    }
    c.V1=c.V0&65535u;
    // [0000D] andi $v1, $v0, 65535
    c.V0=c.A0&65535u;// [0000E] $v0, $a0, 65535
    c.V0=(c.V0<c.V1)?1u:0u;// [0000F] $v0, $v0, $v1
    if(c.V0==0){
      c.V0=c.A1&2048u;// [00011] $v0, $a1, 2048
    }else{
      c.V0=c.A1&2048u;// [00013] $v0, $a1, 2048
      if(c.V0==0){
        c.V0=c.A3+c.A0;
        // [00015] addu $v0, $a3, $a0
      }else{
        c.V0=c.A3+c.A0;
        // [00017] addu $v0, $a3, $a0
        c.V0=c.A3-c.A0;
        // [00018] subu $v0, $v0, $a0
      }
      // Only a 16-bit mask is applied, so stepping past 4095 or below 0 is not wrapped to 12 bits
      // here.
      c.V0=c.V0&65535u;// [00019] $v0, $v0, 65535
      return;
    }
    c.V0=c.T0&65535u;
    // [0001B] andi $v0, $t0, 65535
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801A6BB8(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.V0=2147942400u;// [00000] $v0, 0x80049F78
    c.V0=memory.ReadU32(c.V0-15432u);// [00001] $v0, -0x3C48($v0)
    c.A0=c.A0&255u;// [00002] $a0, $a0, 255
    memory.WriteU16(c.V0+44u,(ushort)c.A0);
    // [00003] sh $a0, 0x02C($v0)
    memory.WriteU16(c.V0+46u,(ushort)0);
    // [00004] sh $zero, 0x02E($v0)
    memory.WriteU16(c.V0+80u,(ushort)0);
    // [00005] sh $zero, 0x050($v0)
    memory.WriteU16(c.V0+82u,(ushort)0);
    // [00006] sh $zero, 0x052($v0)
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801A6BD8(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.V0=2147942400u;// [00000] $v0, 0x80049F78
    c.V0=memory.ReadU32(c.V0-15432u);// [00001] $v0, -0x3C48($v0)
    c.A0=c.A0&255u;// [00002] $a0, $a0, 255
    memory.WriteU16(c.V0+46u,(ushort)c.A0);
    // [00003] sh $a0, 0x02E($v0)
    memory.WriteU16(c.V0+80u,(ushort)0);
    // [00004] sh $zero, 0x050($v0)
    memory.WriteU16(c.V0+82u,(ushort)0);
    // [00005] sh $zero, 0x052($v0)
  }

  /// <summary>
  /// A nonzero A1 first plays a positional sound with A1 as its argument. A0 of 255 in its low 16
  /// bits destroys the current object. Any other value reconfigures the current object in place and
  /// stores A0 at offset 0x30.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_EntityExplosionSpawn(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.SP=c.SP-24u;// [00000] $sp, $sp, 24
    memory.WriteU32(c.SP+16u,c.S0);// [00001] $s0, 0x010($sp)
    // A0 is kept in S0 because it is callee-saved and must outlive the sound call.
    c.S0=c.A0;// [00002] $s0, $a0
    c.A0=c.A1&65535u;// [00003] $a0, $a1, 65535
    if(c.A0==0){
      memory.WriteU32(c.SP+20u,c.RA);
      // [00005] sw $ra, 0x014($sp)
    }else{
      memory.WriteU32(c.SP+20u,c.RA);
      // [00007] sw $ra, 0x014($sp)
      c.RA=2149215252u;
      // [00008] lui $ra, 0x8020
      RLIB_PlaySfxPositional(c,m);
    }
    c.V1=c.S0&65535u;// [00010] $v1, $s0, 65535
    c.V0=255u;
    // [00011] addiu $v0, $zero, 255
    if(c.V1!=c.V0){
      // Offset 0x26 becomes 2, which is nonzero, so RLIB_AllocEntity will not hand this slot out.
      c.V0=2u;
      // [00013] addiu $v0, $zero, 2
      c.V1=2147942400u;
      // [00020] lui $v1, 0x8005
      c.V1=memory.ReadU32(c.V1-15432u);
      // [00021] lw $v1, -0x3C48($v1)
      memory.WriteU8(c.V1+25u,(byte)0);
      // [00022] sb $zero, 0x019($v1)
      c.A0=2147942400u;
      // [00023] lui $a0, 0x8005
      c.A0=memory.ReadU32(c.A0-15432u);
      // [00024] lw $a0, -0x3C48($a0)
      memory.WriteU16(c.V1+38u,(ushort)c.V0);
      // [00025] sh $v0, 0x026($v1)
      c.V0=2149253120u;
      // [00026] lui $v0, 0x8020
      c.V0=c.V0-32244u;
      // [00027] addiu $v0, $v0, -0x7DF4
      memory.WriteU32(c.V1+40u,c.V0);
      // [00028] sw $v0, 0x028($v1)
      memory.WriteU16(c.V1+48u,(ushort)c.S0);
      // [00029] sh $s0, 0x030($v1)
      memory.WriteU16(c.V1+86u,(ushort)0);
      // [0002A] sh $zero, 0x056($v1)
      memory.WriteU16(c.A0+44u,(ushort)0);
      // [0002B] sh $zero, 0x02C($a0)
      memory.WriteU16(c.A0+46u,(ushort)0);
      // [0002C] sh $zero, 0x02E($a0)
    }else{
      c.V0=2u;
      // [00015] addiu $v0, $zero, 2
      c.A0=2147942400u;
      // [00016] lui $a0, 0x8005
      c.A0=memory.ReadU32(c.A0-15432u);
      // [00017] lw $a0, -0x3C48($a0)
      c.RA=2149215284u;
      // [00018] lui $ra, 0x8020
      DestroyEntity_rlib(c,m);
    }
    c.RA=memory.ReadU32(c.SP+20u);// [0002D] $ra, 0x014($sp)
    c.S0=memory.ReadU32(c.SP+16u);// [0002E] $s0, 0x010($sp)
    c.SP=c.SP+24u;// [0002F] $sp, $sp, 24
  }

  /// <summary>
  /// A0 points to five halfwords. The first four go to offsets 0x54, 0x56, 0x5A and 0x16 of the
  /// current object. The fifth is stored at 0x3A and also indexes a table of 40-byte entries whose
  /// base is read from a global pointer.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_InitializeEntity(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.A1=2147942400u;// [00000] $a1, 0x80049F78
    c.A1=memory.ReadU32(c.A1-15432u);// [00001] $a1, -0x3C48($a1)
    c.V0=memory.ReadU16(c.A0+0u);// [00002] $v0, 0x000($a0)
    c.A0=c.A0+2u;// [00003] $a0, $a0, 2
    memory.WriteU16(c.A1+84u,(ushort)c.V0);// [00004] sh $v0, 0x054($a1)
    c.V0=memory.ReadU16(c.A0+0u);// [00005] $v0, 0x000($a0)
    c.A0=c.A0+2u;// [00006] $a0, $a0, 2
    memory.WriteU16(c.A1+86u,(ushort)c.V0);// [00007] sh $v0, 0x056($a1)
    c.V0=memory.ReadU16(c.A0+0u);// [00008] $v0, 0x000($a0)
    c.A0=c.A0+2u;// [00009] $a0, $a0, 2
    memory.WriteU16(c.A1+90u,(ushort)c.V0);// [0000A] sh $v0, 0x05A($a1)
    c.V0=memory.ReadU16(c.A0+0u);// [0000B] $v0, 0x000($a0)
    memory.WriteU16(c.A1+22u,(ushort)c.V0);// [0000C] sh $v0, 0x016($a1)
    c.V1=memory.ReadU16(c.A0+2u);// [0000D] $v1, 0x002($a0)
    // Index times 5, then times 8, gives the entry offset: index 3 selects byte 120.
    c.V0=c.V1<<2;// [0000E] $v0, $v1, 2
    c.V0=c.V0+c.V1;// [0000F] $v0, $v0, $v1
    memory.WriteU16(c.A1+58u,(ushort)c.V1);// [00010] sh $v1, 0x03A($a1)
    c.V1=2147745792u;// [00011] $v1, 0x80170800
    c.V1=memory.ReadU32(c.V1-14328u);// [00012] $v1, -0x3800($v1)
    c.V0=c.V0<<3;// [00013] $v0, $v0, 3
    c.V0=c.V0+c.V1;// [00014] $v0, $v0, $v1
    c.V1=memory.ReadU16(c.V0+4u);// [00015] $v1, 0x004($v0)
    memory.WriteU16(c.A1+62u,(ushort)c.V1);// [00016] sh $v1, 0x03E($a1)
    c.V1=memory.ReadU16(c.V0+6u);// [00017] $v1, 0x006($v0)
    memory.WriteU16(c.A1+64u,(ushort)c.V1);// [00018] sh $v1, 0x040($a1)
    c.V1=memory.ReadU16(c.V0+8u);// [00019] $v1, 0x008($v0)
    memory.WriteU16(c.A1+66u,(ushort)c.V1);// [0001A] sh $v1, 0x042($a1)
    c.V1=memory.ReadU16(c.V0+12u);// [0001B] $v1, 0x00C($v0)
    memory.WriteU16(c.A1+60u,(ushort)c.V1);// [0001C] sh $v1, 0x03C($a1)
    c.V1=memory.ReadU8(c.V0+34u);// [0001D] $v1, 0x022($v0)
    memory.WriteU8(c.A1+70u,(byte)c.V1);// [0001E] sb $v1, 0x046($a1)
    c.A0=2147942400u;// [0001F] $a0, 0x80049F78
    c.A0=memory.ReadU32(c.A0-15432u);// [00020] $a0, -0x3C48($a0)
    c.V1=memory.ReadU8(c.V0+35u);// [00021] $v1, 0x023($v0)
    memory.WriteU8(c.A0+71u,(byte)c.V1);// [00022] sb $v1, 0x047($a0)
    c.A0=2147942400u;// [00023] $a0, 0x80049F78
    c.A0=memory.ReadU32(c.A0-15432u);// [00024] $a0, -0x3C48($a0)
    c.V0=memory.ReadU32(c.V0+36u);// [00025] $v0, 0x024($v0)
    memory.WriteU32(c.A0+52u,c.V0);// [00026] sw $v0, 0x034($a0)
    // Offset 0x2C is incremented as a 16-bit value, so 65535 wraps to 0.
    c.V0=memory.ReadU16(c.A0+44u);// [00027] $v0, 0x02C($a0)
    c.V1=memory.ReadU16(c.A0+36u);// [00028] $v1, 0x024($a0)
    memory.WriteU16(c.A0+16u,(ushort)0);// [00029] sh $zero, 0x010($a0)
    memory.WriteU16(c.A0+18u,(ushort)0);// [0002A] sh $zero, 0x012($a0)
    memory.WriteU16(c.A0+46u,(ushort)0);// [0002B] sh $zero, 0x02E($a0)
    c.V0=c.V0+1u;// [0002C] $v0, $v0, 1
    // A nonzero halfword at offset 0x24 is kept. Only a zero one is filled from a global halfword
    // minus 12, written as 16 bits, so a global value of 5 gives 65529.
    if(c.V1!=0){
      memory.WriteU16(c.A0+44u,(ushort)c.V0);
      // [0002E] sh $v0, 0x02C($a0)
      return;
    }
    memory.WriteU16(c.A0+44u,(ushort)c.V0);// [00030] sh $v0, 0x02C($a0)
    c.V0=2148073472u;// [00031] $v0, 0x801D0000
    c.V0=memory.ReadU16(c.V0+29704u);// [00032] $v0, 0x7408($v0)
    c.V0=c.V0-12u;// [00033] $v0, $v0, 12
    memory.WriteU16(c.A0+36u,(ushort)c.V0);// [00034] sh $v0, 0x024($a0)
  }

  /// <summary>
  /// Sets the halfword at offset 0x2C of object A0 to 1 only when it is zero. Any other value is
  /// left as it is.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void func_801A6D84(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    c.V0=memory.ReadU16(c.A0+44u);// [00000] $v0, 0x02C($a0)
    if(c.V0==0){
      c.V0=memory.ReadU16(c.A0+44u);
      // [00002] lhu $v0, 0x02C($a0)
      c.V0=c.V0+1u;
      // [00003] addiu $v0, $v0, 1
      memory.WriteU16(c.A0+44u,(ushort)c.V0);// [00004] sh $v0, 0x02C($a0)
    }
  }

  /// <summary>
  /// Probes points along a chain for the current object. A0 points to pairs of halfword offsets (x,
  /// y) and A1 holds the pair count. When probing runs, it returns 2 on the first probe that counts
  /// as a hit and 0 otherwise.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  public static void RLIB_UnkCollisionFunc(CpuContext c,IMemory m) {
    var memory=(PSMemory)m;
    bool collided=false;
    c.V0=c.A1;// [00000] $v0, $a1
    c.A1=2147942400u;// [00001] $a1, 0x80049F78
    c.A1=memory.ReadU32(c.A1-15432u);// [00002] $a1, -0x3C48($a1)
    c.SP=c.SP-88u;// [00003] $sp, $sp, 88
    memory.WriteU32(c.SP+80u,c.RA);// [00004] $ra, 0x050($sp)
    memory.WriteU32(c.SP+76u,c.S5);// [00005] $s5, 0x04C($sp)
    memory.WriteU32(c.SP+72u,c.S4);// [00006] $s4, 0x048($sp)
    memory.WriteU32(c.SP+68u,c.S3);// [00007] $s3, 0x044($sp)
    memory.WriteU32(c.SP+64u,c.S2);// [00008] $s2, 0x040($sp)
    memory.WriteU32(c.SP+60u,c.S1);// [00009] $s1, 0x03C($sp)
    memory.WriteU32(c.SP+56u,c.S0);// [0000A] $s0, 0x038($sp)
    // A zero word at offset 8 of the current object skips all probing.
    c.S4=memory.ReadU32(c.A1+8u);// [0000B] $s4, 0x008($a1)
    if(c.S4==0){
      c.S0=c.A0;
      // [0000D] addu $s0, $a0, $zero
    }else{
      c.S0=c.A0;
      // [0000F] addu $s0, $a0, $zero
      c.V0=c.V0<<16;// [00010] $v0, $v0, 16
      c.V0=(uint)((int)c.V0>>16);// [00011] $v0, $v0, 16
      c.S1=memory.ReadU16(c.A1+2u);// [00012] $s1, 0x002($a1)
      c.S3=memory.ReadU16(c.A1+6u);// [00013] $s3, 0x006($a1)
      // A count of zero or less in its low 16 bits makes no probe. Counter and count are compared
      // as signed 16-bit values.
      if((int)c.V0<=0){
        c.S2=0u;
        // [00015] addu $s2, $zero, $zero
      }else{
        c.S2=0u;
        // [00017] addu $s2, $zero, $zero
        c.S5=c.V0;
        // [00018] addu $s5, $v0, $zero
        do{
          Interrupts.Poll(c,m);
          // The x offset is applied against the sign of the word at offset 8: added when it is
          // negative, subtracted otherwise.
          if((int)c.S4<0){
            c.V0=memory.ReadU16(c.S0+0u);// [0001B] $v0, 0x000($s0)
            c.S0=c.S0+2u;
            // [0001C] addiu $s0, $s0, 2
            c.V0=c.S1+c.V0;
            // [0001D] addu $v0, $s1, $v0
          }else{
            c.V0=memory.ReadU16(c.S0+0u);// [0001F] $v0, 0x000($s0)
            c.S0=c.S0+2u;
            // [00020] addiu $s0, $s0, 2
            c.V0=c.S1-c.V0;
            // [00021] subu $v0, $s1, $v0
          }
          // Probe coordinates accumulate, so each pair is relative to the previous point, not to
          // the object. Example: object at (100, 50), positive word at offset 8, pairs (4, 0) then
          // (4, 8) probe (96, 50) then (92, 58).
          c.S1=c.V0;
          // [00022] addu $s1, $v0, $zero
          c.A0=c.S1<<16;// [00023] $a0, $s1, 16
          c.A0=(uint)((int)c.A0>>16);// [00024] $a0, $a0, 16
          // The called routine fills a result area at SP+16 inside this frame. Only its first word
          // is read back.
          c.A2=c.SP+16u;
          // [00025] addiu $a2, $sp, 0x10
          c.A3=0u;
          // [00026] addu $a3, $zero, $zero
          c.A1=memory.ReadU16(c.S0+0u);// [00027] $a1, 0x000($s0)
          // The routine pointer is read from the global again on every iteration, just before the
          // call.
          c.V0=2147745792u;
          // [00028] lui $v0, 0x8017
          c.V0=memory.ReadU32(c.V0-14404u);
          // [00029] lw $v0, -0x3844($v0)
          c.A1=c.S3+c.A1;
          // [0002A] addu $a1, $s3, $a1
          c.S3=c.A1;
          // [0002B] addu $s3, $a1, $zero
          c.A1=c.A1<<16;// [0002C] $a1, $a1, 16
          c.A1=(uint)((int)c.A1>>16);// [0002D] $a1, $a1, 16
          c.RA=2149215836u;// [0002E] $ra, 0x0001B05C
          Dispatcher.Call(c,m,c.V0);
          c.V1=memory.ReadU32(c.SP+16u);// [00030] $v1, 0x010($sp)
          c.V0=c.V1&2u;// [00031] $v0, $v1, 2
          // Bit 1 of the result word clear means no contact, so the counter just advances.
          if(c.V0==0){
            // S0 is callee-saved, so it still points at this pair's y entry. Adding 2 moves it to
            // the next pair.
            c.S0=c.S0+2u;
            // [00033] addiu $s0, $s0, 2
            c.V0=c.S2+1u;
            // [0003E] addiu $v0, $s2, 1
          }else{
            c.S0=c.S0+2u;
            // [00035] addiu $s0, $s0, 2
            c.V0=c.V1&32768u;
            // [00036] andi $v0, $v1, 32768
            if(c.V0==0){
              // Bit 1 set with bit 15 clear is a hit on any probe, the first included.
              c.V0=c.S2<<16;
              // [00038] sll $v0, $s2, 16
              collided=true;
            }else{
              // With bit 15 also set, contact on the very first probe (counter zero) is ignored.
              // On any later probe it counts as a hit.
              c.V0=c.S2<<16;
              // [0003A] sll $v0, $s2, 16
              if(c.V0==0){
                c.V0=c.S2+1u;
                // [0003C] addiu $v0, $s2, 1
              }else{
                c.V0=c.S2+1u;
                collided=true;
              }
            }
            if(collided){
              c.V0=2u;
              // [0003F] addiu $v0, $zero, 2
              break;
            }
          }
          c.S2=c.V0;
          // [00041] addu $s2, $v0, $zero
          c.V0=c.V0<<16;// [00042] $v0, $v0, 16
          c.V0=(uint)((int)c.V0>>16);// [00043] $v0, $v0, 16
          c.V0=(uint)((int)c.V0<(int)c.S5?1u:0u);// [00044] $v0, $v0, $s5
        }while(c.V0!=0);
      }
      if(!collided){
        c.V0=0u;
        // [00047] addu $v0, $zero, $zero
      }
    }
    c.RA=memory.ReadU32(c.SP+80u);// [00048] $ra, 0x050($sp)
    c.S5=memory.ReadU32(c.SP+76u);// [00049] $s5, 0x04C($sp)
    c.S4=memory.ReadU32(c.SP+72u);// [0004A] $s4, 0x048($sp)
    c.S3=memory.ReadU32(c.SP+68u);// [0004B] $s3, 0x044($sp)
    c.S2=memory.ReadU32(c.SP+64u);// [0004C] $s2, 0x040($sp)
    c.S1=memory.ReadU32(c.SP+60u);// [0004D] $s1, 0x03C($sp)
    c.S0=memory.ReadU32(c.SP+56u);// [0004E] $s0, 0x038($sp)
    c.SP=c.SP+88u;// [0004F] $sp, $sp, 88
  }
}
}
