/*
 * Holds the platform database upgrade script as a single XML string that UpdateDbService parses.
 * The string is a root element containing version blocks; each block's value attribute is a dotted
 * version and each of its sql children is one entry in the script. Every sql element here carries
 * allowFail="true", which UpdateDbService records in the map it passes to the DAO together with
 * the statements. The blocks run from 4.10.00 to 5.62.03 in ascending order, which is also the
 * order their statements are queued in. They add columns to sys_shipCompany, sys_sysSort, cp_brand
 * and sys_sysLog, and create tables such as user_sort, the size group tables,
 * sys_sizeMappingTemplate, sn_bookSalescatalog and sys_sysLog.
 */
namespace Renrafen.ToolBox.Service
{
    /// <summary>
    /// UpdateDbInternal reads UPDATE_SQL and applies only the blocks newer than the last applied
    /// version; RepaireDbSchema replays every statement from all blocks that does not start with
    /// INSERT, UPDATE or DELETE FROM. A new block therefore needs a version higher than any already
    /// shipped, or installations past that version skip it. For example, once 5.62.03 is recorded,
    /// a block at 5.60.00 never runs. Each sql element's trimmed text becomes one entry in the list
    /// handed to the DAO and also serves as its allowFail key.
    /// </summary>
    class UpdateDbSql
    {
        /// <summary>
        /// 每个更新文件的内容都要相似，并且要有唯一的版本，如果一个文件的几个升级点开发出来的时间不一样，
        /// 可以这样写：
        /// <version value="1.10.01">
        ///       
        /// </version>
        /// <version value="1.10.01">
        ///       
        /// </version>
        /// 
        /// 这样代码会按照版本顺序执行
        /// 
        /// 如果在一个版本升级中升级失败，可以继续升级不会影响其他的版本升级
        /// </summary>
        public static string UPDATE_SQL = @"<?xml version=""1.0"" encoding=""utf-8""?><root>
                        <version value=""4.10.00"">
                            <sql allowFail=""true"">
                            alter table sys_shipCompany add regMailNo nvarchar(200) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table sys_shipCompany add code nvarchar(50) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table sys_shipCompany add kd100CompanyId nvarchar(50) null
                            </sql>
                        </version>

                        <version value=""4.80.00"">
                          <sql allowFail=""true"">
                            CREATE TABLE [user_sort](
    	                        [id] int IDENTITY(1,1)  NOT NULL,
    	                        [shopid] int NULL,
	                            [sysid] int NULL,
	                            [parentid] int NULL,
	                            [sortid] int NULL,
	                            [sortname] nvarchar(50) NULL,
	                            [sortkey] nvarchar(50) NULL,
	                            [sortpath] nvarchar(50) NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                            ALTER TABLE [user_sort] ADD CONSTRAINT [PK_user_sort] PRIMARY KEY ([id])
                          </sql>
                        </version>
                        <version value=""4.87.00"">
                            <sql allowFail=""true"">
                            alter table sys_sysSort add isNewSellPro bit null
                            </sql>
                            <sql allowFail=""true"">
                            alter table sys_sysSort add sizeGroupType nvarchar(50) null
                            </sql>
                            <sql allowFail=""true"">
                            create table sys_sizeGroupType(
                               id                   int       not null,
                               sysId		        int		    null,   
                               Name			        nvarchar(50)	    null,    
                               Code			        nvarchar(50)	    null,   
                               modifyTime           datetime            null,   
                               del			int			null,
                               constraint PK_sys_sizeGroupType primary key (id)
                            )
                            </sql>
                            <sql allowFail=""true"">
                            create table sys_sizeGroup(
                               id                   int       not null,
                               sysId		        int		    null,   
                               GroupType	        nvarchar(50)	    null,    
                               GroupName	        nvarchar(50)	    null,    
                               GroupOnlineID	    nvarchar(50)	    null,    
                               GroupKey		        nvarchar(50)	    null,    
                               modifyTime           datetime            null,   
                               del			int			null,
                               constraint PK_sys_sizeGroup primary key (id)
                            )
                            </sql>
                            <sql allowFail=""true"">
                            create table sys_sizeDetail(
                               id                   int       not null,
                               sysId		        int		    null,   
                               GroupType	        nvarchar(50)	    null,    
                               GroupOnlineID	    nvarchar(50)	    null,    
                               GroupKey		        nvarchar(50)	    null,    
	                            SizeName		    nvarchar(50)	    null,    
	                            SizeValue		    nvarchar(50)	    null,    
                               modifyTime           datetime            null,   
                               del			int			null,
                               constraint PK_sys_sizeDetail primary key (id)
                            )
                            </sql>
                        </version>
                        <version value=""4.90.00"">
                            <sql allowFail=""true"">
                            CREATE TABLE [sys_sizeMappingTemplate](
                                [id] int IDENTITY(1,1)  NOT NULL,
                                [shopid] int NULL,
                                [sysid] int NULL,
                                [template_id] int NULL,
                                [template_name] int NULL,
                                [template_content] nvarchar(500) NULL,
                                [modifyTime] datetime NULL
                                )
                            </sql>
                            <sql allowFail=""true"">
                            ALTER TABLE [sys_sizeMappingTemplate] ADD CONSTRAINT [PK_sys_sizeMappingTemplate] PRIMARY KEY ([id])
                            </sql>
                        </version>
                        <version value=""4.92.00"">
                            <sql allowFail=""true"">
                                alter table sys_sizeMappingTemplate alter column template_name nvarchar(50)
                            </sql>
                        </version>
                        <version value=""4.98.00"">
                            <sql allowFail=""true"">
                            alter table cp_brand add categoryCode nvarchar(50) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table cp_brand add brandCode nvarchar(50) null
                            </sql>
                            <sql allowFail=""true"">
                            CREATE TABLE [sn_bookSalescatalog](
                                [id] int IDENTITY(1,1)  NOT NULL,
                                [shopid] int NULL,
                                [sysid] int NULL,
                                [grade] nvarchar(50) NULL,
                                [parentCatalogCode] nvarchar(50) NULL,
                                [heirarchyDesc] nvarchar(50) NULL,
                                [salesCatalogName] nvarchar(50) NULL,
                                [salesCatalogCode] nvarchar(50) NULL,
                                [isBottom] nvarchar(50) NULL
                            )
                            </sql>
                            <sql allowFail=""true"">
                            ALTER TABLE [sn_bookSalescatalog] ADD CONSTRAINT [PK_sn_bookSalescatalog] PRIMARY KEY ([id])
                            </sql>
                        </version>

                        <version value=""4.98.10"">
                          <sql allowFail=""true"">
                            CREATE TABLE [sys_sysLog](
    	                        [id] int IDENTITY(1,1)  NOT NULL,
    	                        [userId] nvarchar(500) NULL,
	                            [userIp] nvarchar(50) NULL,
	                            [ati] nvarchar(50) NULL,
	                            [url] nvarchar(3500) NULL,
	                            [tradeIds] nvarchar(2500) NULL,
	                            [method] nvarchar(50) NULL,
                                [loginResult] int NULL,
                                [loginMessage] nvarchar(200) NULL,
	                            [createTime] nvarchar(50) NULL,
                                [del] int NULL
                                )
                          </sql>
                          <sql allowFail=""true"">
                            ALTER TABLE [sys_sysLog] ADD CONSTRAINT [PK_sys_sysLog] PRIMARY KEY ([id])
                          </sql>
                        </version>
                        <version value=""4.98.11"">
                            <sql allowFail=""true"">
                            alter table sys_sysLog alter column userId nvarchar(500) null
                            </sql>
                        </version>
                        <version value=""5.62.03"">
                            <sql allowFail=""true"">
                            alter table sys_sysLog alter column touchFiles nvarchar(4000) null
                            </sql>
                            <sql allowFail=""true"">
                            alter table sys_sysLog alter column shopid int null
                            </sql>
                        </version>
                </root>";
        /// <summary>
        /// The class has no instance state. The script is static, so UpdateDbService reads it
        /// without creating an instance.
        /// </summary>
        public UpdateDbSql()
		{

		}

    }
}
