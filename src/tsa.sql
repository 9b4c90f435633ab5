-- The schema of tsa.mdb: every table and column that the program's SQL names. Number columns
-- default to 0 as Access number fields do, and text compares without regard to case as in Jet.

create table tbl_SitesGroups (
	autoid integer primary key autoincrement,
	name text collate nocase
);

create table tbl_Sites (
	autoid integer primary key autoincrement,
	groupid integer default 0,
	url text collate nocase,
	title text collate nocase,
	description text collate nocase,
	email text collate nocase,
	username text collate nocase,
	password text collate nocase,
	bannerurl text collate nocase
);

create table tbl_TopsitesGroups (
	autoid integer primary key autoincrement,
	name text collate nocase
);

create table tbl_Topsites (
	autoid integer primary key autoincrement,
	groupid integer default 0,
	url text collate nocase,
	captcha integer default 0,
	type integer default 0
);

create table tbl_TopsitesCategories (
	autoid integer primary key autoincrement,
	topsiteid integer default 0,
	categoryvalue text collate nocase,
	categorytext text collate nocase
);

-- One row a script type: how its front page is told apart, how its join form shows a captcha,
-- and the names of the join form's fields (otherdata is sent as it stands).
create table tbl_TopsiteTypes (
	autoid integer primary key autoincrement,
	pageidentifier text collate nocase,
	captchaidentifier text collate nocase,
	url text,
	title text,
	description text,
	bannerurl text,
	username text,
	email text,
	emailconfirm text,
	password text,
	passwordconfirm text,
	category text,
	captcha text,
	otherdata text
);

create table tbl_Results (
	autoid integer primary key autoincrement,
	siteid integer default 0,
	topsiteid integer default 0,
	groupid integer default 0,
	returnid text collate nocase
);

create table tbl_License (
	autoid integer primary key autoincrement,
	email text collate nocase,
	"transaction" text collate nocase
);

create table tbl_SubmitSites (
	autoid integer primary key autoincrement,
	siteid integer default 0
);

create table tbl_SubmitTopsites (
	autoid integer primary key autoincrement,
	topsiteid integer default 0,
	categoryid integer default 0
);

insert into tbl_TopsiteTypes values(1, 'powered by aardvark topsites', 'captcha.php', 'url', 'title', 'description', 'banner', 'username', 'email', null, 'password', 'password2', 'category', 'captcha', null);
insert into tbl_TopsiteTypes values(2, 'powered by evotopsites', 'captcha.php', 'siteurl', 'sitename', 'sitedesc', 'bannerurl', 'login', 'mail', 'mail2', 'pass', 'pass2', 'catid', 'code', '&submit=Register');
insert into tbl_TopsiteTypes values(3, 'powered by php topsites', 'captcha.php', 'site_url', 'site_title', 'site_description', 'site_banner', 'member', 'member_email', null, 'member_password', null, 'cat', 'verify', '&action=join');
insert into tbl_TopsiteTypes values(4, 'powered by phpfaber topsites', 'captcha.php', 'link', 'name', 'descr', 'banner', 'user', 'email', 'email2', 'pw', 'pw2', 'category', 'captcha_code', null);
